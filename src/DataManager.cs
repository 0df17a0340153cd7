using UnityEngine;

/// <summary>
/// Keeps the player's progress in PlayerPrefs: the newest level reached under "LevelCompleted", and
/// the best stars of each level under its name.
/// </summary>
public static class DataManager
{
    // Locks every level button above the newest level reached; a button's second child is its lock.
    public static void OnStart(int reached)
    {
        for (int i = 0; i < UIManager.instance.Levels.Length; i++)
        {
            UIManager.instance.Levels[i].transform.GetChild(1).gameObject.SetActive(i + 1 > reached);
        }
    }

    // Only completing the newest level reached unlocks the next one; returns the newest level reached.
    public static int OnLevelComplete(int reached, string levelName, int stars)
    {
        if (stars > PlayerPrefs.GetInt(levelName))
        {
            PlayerPrefs.SetInt(levelName, stars);
        }
        if (int.Parse(levelName.Substring(5)) != reached)
        {
            return reached;
        }
        PlayerPrefs.SetInt("LevelCompleted", reached + 1);
        return reached + 1;
    }
}
