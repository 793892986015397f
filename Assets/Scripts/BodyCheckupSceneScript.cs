/*
 * Runs the checkup scene as a fixed sequence tracked by step, with arrow indicators pointing at
 * the icon that is due. The thermometer icon works at step 0, and the stethoscope icon works at
 * step 2, where it shows the stethoscope and heart meter. Holding the stethoscope plays the
 * checkup clip with a heartbeat. SceneCompleted hides the stethoscope, stops the heartbeat, clears
 * the character's sad face and shows the next button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BodyCheckupSceneScript : MonoBehaviour
{

    public AudioSource audioSource;
    public AudioSource HeatBeatSound;
    public AudioClip ClickSound;
    public AudioClip SparkleSound;

    public GameObject HeartMeter;
    public GameObject HeartMeterDefault;
    public GameObject Thermometer;
    public GameObject Sthetoscope;
    public GameObject Sparkle;
    public VoiceSounds voiceSounds;
    public GameObject NextButton;
    public GameObject[] ArrowIndicators;
    /// <summary>
    /// The thermometer click increments step twice, taking it from 0 to 2, which is the only value
    /// the stethoscope click accepts; that click then moves it to 3.
    /// </summary>
    [HideInInspector]
    public int step = 0;

    [HideInInspector]
    bool isSceneCompleted = false;

    CharacterSettings characterSettings;
     bool isChecking = false;

    // Use this for initialization
    void Start()
    {

        characterSettings = FindObjectOfType<CharacterSettings>();
        ArrowIndicators[0].SetActive(true);
        Debug.Log("start " + step);

        Debug.Log("Width "+Sthetoscope.GetComponent<RectTransform>().rect.width/4);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp( KeyCode.Escape))
        {
            Application.LoadLevel("Scene3");
        }

    }

    void LateUpdate()
    {

    }

    public void SceneCompleted()
    {
        isSceneCompleted = true;
        NextButton.SetActive(true);
        voiceSounds.PlayVoiceSound();
       
        Sthetoscope.SetActive(false);
        HeatBeatSound.GetComponent<AudioSource>().Stop();
        audioSource.volume = 1;
        characterSettings.HideSadFace();
        PlaySparkle();
    }

    public void PlaySparkle()
    {
        Sparkle.GetComponent<Animation>().Play();
        audioSource.PlayOneShot(SparkleSound);
    }

    public void OnThermometerIconClick()
    {
        if (step == 0)
        {
            step++;
            audioSource.PlayOneShot(ClickSound);
            ArrowIndicators[0].SetActive(false);
            Thermometer.SetActive(true);
            ArrowIndicators[1].SetActive(true);
            step++;
            PlaySparkle();
        }
    }

    public void OnSthetoscopeIconClick()
    {
        if (step == 2)
        {
            audioSource.PlayOneShot(ClickSound);
            step++;
            ArrowIndicators[1].SetActive(false);
            Sthetoscope.SetActive(true);
            HeartMeter.SetActive(true);
            PlaySparkle();

        }
    }

    /// <summary>
    /// Starts the checkup clip only if nothing is animating on this object, then sets its speed to
    /// 1, which resumes a clip that touch up paused. If the heartbeat is silent, it is started and
    /// the main source is muted so only the heartbeat is heard.
    /// </summary>
    public void OnSthetoscope_TouchDown()
    {
        if(!GetComponent<Animation>().isPlaying)
        {
            GetComponent<Animation>().Play("CheckupAnimation");
        }
        Sthetoscope.GetComponent<Animation>().Stop();
        
        
        isChecking = true;
        GetComponent<Animation>()["CheckupAnimation"].speed = 1; 
            HeartMeterDefault.SetActive(false);
        if (!HeatBeatSound.GetComponent<AudioSource>().isPlaying)
        {
            HeatBeatSound.GetComponent<AudioSource>().Play();
            audioSource.volume = 0;
        }
    }

    public void OnSthetoscope_TouchUp()
    {
        Sthetoscope.GetComponent<Animation>().Play();
        
         // Speed 0 pauses the clip in place, so it still counts as playing and the next touch down
         // resumes it rather than restarting it.
         GetComponent<Animation>()["CheckupAnimation"].speed = 0; 
          HeatBeatSound.GetComponent<AudioSource>().Stop();
        isChecking = false;
        HeartMeterDefault.SetActive(true);
        audioSource.volume = 1;

    }

    public void OnSthetoscope_Drag()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 v = Input.mousePosition;
            // Places the stethoscope half its width right of the pointer and 150 pixels below it.
            // A 200-wide stethoscope with the pointer at (400, 500) lands at (500, 350).
            v = new Vector3(v.x + Sthetoscope.GetComponent<RectTransform>().rect.width/2 , v.y-150, v.z);
            Sthetoscope.transform.position = v;
        }
    }

}
