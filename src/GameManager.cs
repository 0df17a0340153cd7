using UnityEngine;

/// <summary>
/// Sits in each level; puts the bike back where it crashed.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    void Awake()
    {
        instance = this;
    }

    public void GenrateNewBike()
    {
        BikeController.instance.transform.localPosition = UIManager.instance.newBikePos;
    }
}
