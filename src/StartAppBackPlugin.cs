/*
 * Loads an ad at start; when Escape is released, it passes the press to the StartApp wrapper and
 * quits only if the wrapper returns false.
 */
using UnityEngine;

/// <summary>
/// StartApp build-in Interstitial wrapper.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{
	void Start ()
    {
		StartApp.StartAppWrapper.loadAd();
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

  
    void exit()
    {
        Application.Quit();
    }
}
