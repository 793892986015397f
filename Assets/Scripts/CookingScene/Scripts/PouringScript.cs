/*
 * Builds and runs the candy-pouring step from the fruit and shape picked earlier.
 * InitializeSprites reads both choices from PlayerPrefs and gives the chosen fruit's sprites to
 * the shape mask, the machine base and the pouring frames. It also leaves only the chosen shape
 * object active. Start plays the pouring animation. StartMasking then plays the pour sound and
 * slides the masks each physics step until OnSceneCompleted stops them, shows Next and blocks
 * further starts.
 */
using UnityEngine;

[System.Serializable]
public class CandyPouringSceneSprites
{
    public Sprite[] shapeSprites;

    public Sprite machineBaseContainerSprite;
    public Sprite[] liquidPouringAnimationSprites;
}

public class PouringScript : MonoBehaviour
{
    public CandyPouringSceneSprites[] fruits;
    public GameObject[] candyShapes_GameObjects;
    public GameObject[] liquidPouring_GmaeObjects;
    public GameObject machineBase;

    public GameObject startButton;
    public GameObject stopButton;
    public GameObject nextButton;
    public AudioSource audioSource;
    public AudioSource pouringSound;

    public GameObject mask;
    public GameObject[] maskobj;

    /// <summary>
    /// Both selections are 1-based, so every array lookup subtracts one.
    /// </summary>
    int fruitNumber = 1; // 1 Indexed
    int shapeNumber = 1; // 1 indexed


    bool isSceneCompleted = false;
    bool startMasking = false;

    float maskingspeed = 35;

    // Use this for initialization
    void Start()
    {
        InitializeSprites();

        MoPub.showBanner(true);
    }

    public void InitializeSprites()
    {
        // GetInt returns 0 for a key never saved, which would make every index below -1. The
        // selection scenes must have stored values from 1 up to the array sizes first.
        fruitNumber = PlayerPrefs.GetInt(Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER);
        shapeNumber = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHAPE_SELECTED_NUMBER);

        maskobj[shapeNumber - 1].SetActive(true);

        //Mask
        maskobj[shapeNumber - 1].GetComponent<UnityEngine.UI.Image>().sprite = fruits[fruitNumber - 1].shapeSprites[shapeNumber - 1];


        //Deactivate all
        for (int i = 0; i < candyShapes_GameObjects.Length; i++)
        {
            candyShapes_GameObjects[i].SetActive(false);
        }

        candyShapes_GameObjects[shapeNumber - 1].SetActive(true);


        //Machine Base
        machineBase.GetComponent<UnityEngine.UI.Image>().sprite = fruits[fruitNumber - 1].machineBaseContainerSprite;

        //Liquid Poring Animation Sprite
        for (int i = 0; i < liquidPouring_GmaeObjects.Length; i++)
        {
            // The fruit's pouring frames are matched by index, so each fruit needs at least as
            // many frames as there are pouring objects.
            liquidPouring_GmaeObjects[i].GetComponent<UnityEngine.UI.Image>().sprite = fruits[fruitNumber - 1].liquidPouringAnimationSprites[i];
        }
    }

    void FixedUpdate()
    {
        if (startMasking)
        {

            // The mask moves up and the shape mask moves down by the same amount. At 35 units per
            // second and a 0.02 s fixed step, each step moves them 0.7 units.
            mask.GetComponent<RectTransform>().anchoredPosition3D += new Vector3(0f, Time.deltaTime * maskingspeed, 0f);
            maskobj[shapeNumber - 1].GetComponent<RectTransform>().anchoredPosition3D -= new Vector3(0f, Time.deltaTime * maskingspeed, 0f);
        }


    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ShapeSelection");

        }

    }

    public void GotoFreezingScene()
    {
        Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
        Application.LoadLevel("FreezingScene");
    }

    public void OnStartButtonPress()
    {
        // Once OnSceneCompleted has set the flag, further presses do nothing.
        if (!isSceneCompleted)
        {
            startButton.SetActive(false);
            stopButton.SetActive(true);
            GetComponent<Animation>().Play("PouringAnimation");
        }
    }

    /// <summary>
    /// Stops the slide and swaps Stop back to Start. Next becomes visible, and the completion flag
    /// blocks further pours.
    /// </summary>
    void OnSceneCompleted()
    {
        startMasking = false;
        isSceneCompleted = true;
        nextButton.SetActive(true);
        startButton.SetActive(true);
        stopButton.SetActive(false);
    }

    public void StartMasking()
    {
        pouringSound.Play();
        startMasking = true;

    }

    public void StopPouringSound()
    {
        pouringSound.Stop();
    }


}
