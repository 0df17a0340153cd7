using UnityEngine;

/// <summary>
/// On the level-complete panel: its three stars, whose first child is the fill, and the score label.
/// </summary>
public class LevelComplete : MonoBehaviour
{
    public static LevelComplete instance;
    public GameObject[] stars;
    public UILabel score;

    void Awake()
    {
        instance = this;
    }
}
