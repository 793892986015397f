/*
 * Runs the main menu: it creates the ad banner once and hides it, requests an interstitial, and
 * pulses the play and feedback buttons. Escape opens the exit panel. The panel's Yes quits the
 * app, and No closes the panel and restores both buttons.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour
{
    public GameObject playButton;
    public GameObject feedbackButton;
    public GameObject ExitPanel;
    bool IsExitPanelActive = false;

    // Use this for initialization
    void Start()
    {
        // The static flag outlives scene loads, so reopening the menu does not create a second
        // banner. The banner is hidden here, and the pouring scene shows it again.
        if (!MoPubAdUnitIds.isBannerAdCreated)
        {
            MoPub.createBanner(MoPubAdUnitIds._bannerAdUnit, MoPubAdPosition.TopCenter);
            MoPubAdUnitIds.isBannerAdCreated = true;
        }
        MoPub.showBanner(false);

        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, "");
        // The ping-pong loop swings scale between its current value and 1.2 every 0.8 s, and the
        // feedback button swings to 1.1 every 1 s.
        iTween.ScaleTo(playButton, iTween.Hash("x", 1.2f, "y", 1.2f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
        iTween.ScaleTo(feedbackButton, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 1.0f));
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowExitPanel();
        }
    }

    public void ExitYesButtonPressed()
    {
        Application.Quit();
    }

    public void ExitNoButtonPressed()
    {
        IsExitPanelActive = false;
        ExitPanel.SetActive(false);
        playButton.SetActive(true);
        feedbackButton.SetActive(true);


    }

    public void ShowExitPanel()
    {

        IsExitPanelActive = true;
        ExitPanel.SetActive(true);
        playButton.SetActive(false);
        feedbackButton.SetActive(false);


    }

}
