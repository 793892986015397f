/*
 * Button handlers for scene navigation, click sounds and opening the store page. The click-sound
 * player is found once at start and used by most of the handlers.
 */
using UnityEngine;
public class CanvasInputHandler : MonoBehaviour
{
    ClickSoundHandler clickSoundHandler;
    // Use this for initialization
    void Start()
    {
        clickSoundHandler = FindObjectOfType<ClickSoundHandler>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void GoTo_MainMenu()
    {
        clickSoundHandler.PlayClickSound();
        Application.LoadLevel("MainMenu");
    }
    public void GoTo_ChracterSelection()
    {
        // Saving the music's playback time lets the next scene's background music resume the track
        // from this point instead of restarting it.
        Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
        Application.LoadLevel("CharacterSelection");
    }
    public void OnFeedbackButtonClick()
    {
        clickSoundHandler.PlayClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.vellazo.icecandy");
    }
    public void OnReplayButtonClick()
    {
        clickSoundHandler.PlayClickSound();
        Application.LoadLevel("FruitSelection");

    }
    public void PlayClickSound()
    {
        clickSoundHandler.PlayClickSound();
    }

    public void Goto_FruitSelectionScene()
    {
        Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
        Application.LoadLevel("FruitSelection");
    }

    public void GameOver()
    {
    }
}
