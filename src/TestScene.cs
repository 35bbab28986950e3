/*
 * Draws a debug menu of five full-width buttons, each calling one show method on the AdsGol
 * singleton, so an AdsGol must already be loaded for instance to be set.
 */
using UnityEngine;

public class TestScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnGUI()
    {
        // Sizes scale with the screen: at 1080 pixels high the font is 54, buttons are 108 high,
        // and rows start at 189, 324, 459, 594 and 729, leaving a 27-pixel gap.
        GUI.skin.button.fontSize = (int)(0.05f * Screen.height);
        float width = 0.8f * Screen.width;
        float height = 0.1f * Screen.height;
        Rect btnRect = new Rect(0.1f * Screen.width, 0.175f * Screen.height, width, height);
        if (GUI.Button(btnRect, "Show ChartBoost"))
        {
            AdsGol.instance.showChartboostInterstitial();
        }
        btnRect = new Rect(0.1f * Screen.width, 0.3f * Screen.height, width, height);
        if (GUI.Button(btnRect, "Show adMob"))
        {
            AdsGol.instance.showAdMobInterstitial();
        }
        btnRect = new Rect(0.1f * Screen.width, 0.425f * Screen.height, width, height);
        if (GUI.Button(btnRect, "Show AdColony"))
        {
            AdsGol.instance.showAdColonyVideo();
        }
        btnRect = new Rect(0.1f * Screen.width, 0.550f * Screen.height, width, height);
        if (GUI.Button(btnRect, "Show LeadBolt"))
        {
            AdsGol.instance.showLeadBoltAd();
        }
        btnRect = new Rect(0.1f * Screen.width, 0.675f * Screen.height, width, height);
        if (GUI.Button(btnRect, "Show ADS"))
        {
            AdsGol.instance.showAd();
        }
    }
}
