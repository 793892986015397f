/*
 * Shows the candy in the saved shape and fruit and runs the freezing step. The start button plays
 * the freezing animation and swaps in the stop button. After OnSceneCompleted, fog is emitted, the
 * next button appears and start presses are ignored. ShowFoggyDoor begins a per-frame fade of the
 * door toward full opacity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// One fruit's sprites, one per candy shape, indexed by shape number minus one.
/// </summary>
[System.Serializable]
public class CandyShape
{
    public Sprite[] shapeSprites;
}
public class FreezingScript : MonoBehaviour
{
    public CandyShape[] fruits;
    public GameObject[] candyShapes;
    public GameObject startButton;
    public GameObject stopButton;
    public GameObject nextButton;
    public GameObject audioSource;
    public ParticleEmitter fogParticles;
    public AudioSource clockSound;
    public GameObject foggyDoor;
    bool isShowFoggyDoor;
    bool isSceneCompleted = false;
    // Use this for initialization
    void Start()
    {
        int fruit = PlayerPrefs.GetInt(Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER);
        int shape = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHAPE_SELECTED_NUMBER);
        for (int i = 0; i < candyShapes.Length; i++)
        {
            candyShapes[i].SetActive(false);
        }
        // Fruit 2 with shape 1 shows candyShapes[0] with fruits[1].shapeSprites[0], because the
        // saved numbers are 1-based.
        candyShapes[shape - 1].SetActive(true);
        candyShapes[shape - 1].GetComponent<Image>().sprite = fruits[fruit - 1].shapeSprites[shape - 1];
    }

    // Update is called once per frame
    void Update()
    {
        if (isShowFoggyDoor)
        {
            // Each frame closes a Time.deltaTime fraction of the remaining gap, so the door fogs
            // in fast at first and then creeps toward full opacity.
            foggyDoor.GetComponent<Image>().color= new Color(1, 1, 1, Mathf.Lerp(foggyDoor.GetComponent<Image>().color.a, 1,Time.deltaTime));
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("PouringScene");
        }
    }

    public void OnStartButtonPress()
    {
        if (!isSceneCompleted)
        {
            startButton.SetActive(false);
            stopButton.SetActive(true);
            GetComponent<Animation>().Play("FreezingAnimation");
            
        }
    }

    void   OnSceneCompleted()
    {
        isSceneCompleted = true;
        fogParticles.emit = true;
        nextButton.SetActive(true);
        startButton.SetActive(true);
        stopButton.SetActive(false);
    }

    public void GoTo_StickSelecttionScene()
    {
        Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
        Application.LoadLevel("StickSelection");
    }

    public void ShowFoggyDoor()
    {
        isShowFoggyDoor = true;
    }

    public void PlayClockSound()
    {
        clockSound.Play();
    }

    public void StopPlaySound()
    {
        clockSound.Stop();
    }
    
}
