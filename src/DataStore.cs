/// <summary>
/// The type of UIManager's unused ds field; it holds nothing.
/// </summary>
public class DataStore
{
}
