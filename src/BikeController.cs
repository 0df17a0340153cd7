using UnityEngine;

/// <summary>
/// The level's bike: counts the coins and score and reports the finish and the rider's crash to
/// UIManager.
/// </summary>
public class BikeController : MonoBehaviour
{
    public static int score;
    public static int coinsCollected;
    public static BikeController instance;
    public GameObject characterRagdoll;

    void Awake()
    {
        instance = this;
    }

    // Contacts count only while a level is being played.
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!UIManager.isGameStart)
        {
            return;
        }
        if (other.CompareTag("Coin"))
        {
            other.gameObject.SetActive(false);
            coinsCollected++;
            score += 100;
            UIManager.instance.collectedCoins.text = coinsCollected + "/" + UIManager.instance.coinsPerLevel[UIManager.currentLevel - 1];
        }
        else if (other.CompareTag("Finish"))
        {
            UIManager.instance.OnGameComplete();
        }
        // The rider's head touching the ground is a crash; the bike comes back where it happened.
        else if (other.CompareTag("Ground"))
        {
            UIManager.instance.newBikePos = transform.localPosition;
            characterRagdoll.SetActive(true);
            UIManager.instance.OnGameOver();
        }
    }
}
