/*
 * Runs the blender step by cycling the chosen fruit's sprites, one per frame, while the blender is
 * held. Each pass through the list adds to a pass counter, and 12 passes complete the scene: the
 * sound stops and the next button appears. A banner ad is shown on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Frames of one fruit's blending sequence; frame 0 is the whole fruit shown at start.
/// </summary>
[System.Serializable]
public class FruitSprites
{
    public Sprite[] fruit_sprites;
}
public class FruitBlenderScript : MonoBehaviour
{
    public FruitSprites[] fruit;
    public GameObject selecetedfruit;
    public GameObject nextButton;
    public AudioSource audioSource;
    public AudioSource blenderSound;
    int count;
    int times;
    bool isBlending;
    bool isSceneCompleted;
    /// <summary>
    /// Start replaces this 4 with the saved 1-based fruit number before any indexing happens.
    /// </summary>
    int selectedFruitNumber = 4;
    int maxtimes = 12;
    // Use this for initialization
    void Start()
    {
        selectedFruitNumber = PlayerPrefs.GetInt(Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER);
        Debug.Log(selectedFruitNumber);
        selecetedfruit.GetComponent<Image>().sprite = fruit[selectedFruitNumber - 1].fruit_sprites[0];
        MoPub.showBanner(true);
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("FruitSelection");
        }

        if (!isSceneCompleted)
        {
            Debug.Log("hello1");
            if (isBlending && times < maxtimes)
            {
                Debug.Log("hello2");
                // The wrap frame only resets count and adds a pass without drawing anything. With
                // 5 sprites, a pass therefore takes 6 frames, and the 12 passes take 72 blending
                // frames.
                if (count < fruit[selectedFruitNumber - 1].fruit_sprites.Length)
                {
                    Debug.Log("hello3");
                    selecetedfruit.GetComponent<Image>().sprite = fruit[selectedFruitNumber - 1].fruit_sprites[count];
                    count++;
                }
                else
                {
                    count = 0;
                    times++;
                }
            }
            if (times >= maxtimes)
            {
                SceneCompleted();
            }
        }
    }

    public void SceneCompleted()
    {
        isSceneCompleted = true;
        nextButton.SetActive(true);
        blenderSound.Stop();
    }

    public void OnBlenderTouch()
    {
        if (!isSceneCompleted)
        {
            if (!blenderSound.isPlaying)
            {
                 blenderSound.Play();
            }
            isBlending = true;
        }
    }

    /// <summary>
    /// Pausing keeps count and times, so pressing again resumes blending where it stopped.
    /// </summary>
    public void StopBlending()
    {
        blenderSound.Stop();
        isBlending = false;
    }

    public void GoToSelectShapeScene()
    {
        Debug.Log("Goto select shape scene");
        Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
        Application.LoadLevel("ShapeSelection");
    }
}
