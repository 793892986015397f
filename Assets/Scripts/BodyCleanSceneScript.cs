/*
 * Drives the cleaning scene for either the body or the face, as chosen by cleanBody and cleanFace.
 * At step 0 the spray icon brings up the spray, and holding the spray fades the cleaner overlay
 * in. StartStep2 then advances to the towel. Dragging the towel while it overlaps the body fades
 * the dirt and the cleaner out frame by frame. Once the dirt's alpha drops below 0.1, the scene
 * completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BodyCleanSceneScript : MonoBehaviour
{

    public AudioSource audioSource;
    public AudioSource TowelSound;
    public AudioSource SpraySound;
    public AudioClip SparkleSound;
    public AudioClip ClickSound;
    public GameObject Towel;
    public GameObject Spray;
    public GameObject Sparkle;
    public VoiceSounds voiceSounds;
    public GameObject NextButton;
    public GameObject BodyDirt;
    public GameObject FaceDirt;
    public GameObject BodyDirtCleaner;
    public GameObject FaceDirtCleaner;
    public GameObject HandIndicator;
    public GameObject[] ArrowIndicators;
    [HideInInspector]
    public int step = 0;

    [HideInInspector]
    bool isSceneCompleted = false;
    [HideInInspector]
    public bool isTowelRubbing = false;
    [HideInInspector]
    public bool isTowelDragging = false;
    /// <summary>
    /// These two flags pick which dirt and cleaner images every method touches. The Escape handler
    /// and the completion check read each of them separately.
    /// </summary>
    public bool cleanFace = false;
    public bool cleanBody = true;
    bool isSpraying = false;

    // Use this for initialization
    void Start()
    {
        ArrowIndicators[0].SetActive(true);
        Debug.Log("start " + step);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp( KeyCode.Escape))
        {
            if(cleanBody)
                 Application.LoadLevel("CharacterSelection");
            if (cleanFace)
                Application.LoadLevel("Scene1");
        }

    }

    void LateUpdate()
    {


        if (isSpraying)
        {

            ShowCleaner();
        }
        if (Input.GetMouseButton(0) && isTowelRubbing && isTowelDragging)
        {
            HandIndicator.SetActive(false);
            CleanDirt();
        }
        if (cleanBody)
        {
            if (!isSceneCompleted)
            {
                // The isSceneCompleted guard makes SceneCompleted run once, even though the dirt
                // stays below the threshold in every later frame.
                if (BodyDirt.GetComponent<Image>().color.a < 0.1f)
                {
                    SceneCompleted();

                }
            }
        }
        if (cleanFace)
        {
            if (!isSceneCompleted)
            {
                if (FaceDirt.GetComponent<Image>().color.a < 0.1f)
                {
                    SceneCompleted();
                }
            }
        }
    }

    /// <summary>
    /// Each call moves alpha the fraction Time.deltaTime*0.6 of the way toward 0, so the fade slows
    /// as it nears zero. At 60 fps, an alpha of 1 loses about 1% per frame and falls below the 0.1
    /// threshold after roughly 230 frames, or about four seconds of rubbing.
    /// </summary>
    public void CleanDirt()
    {
        if (cleanBody)
        {
            BodyDirtCleaner.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(BodyDirtCleaner.GetComponent<Image>().color.a, 0, Time.deltaTime * 0.6f));
            BodyDirt.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(BodyDirt.GetComponent<Image>().color.a, 0, Time.deltaTime * 0.6f));
        }
        if (cleanFace)
        {
            FaceDirtCleaner.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(FaceDirtCleaner.GetComponent<Image>().color.a, 0, Time.deltaTime * 0.6f));
            FaceDirt.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(FaceDirt.GetComponent<Image>().color.a, 0, Time.deltaTime * 0.6f));
        }
    }

    /// <summary>
    /// Mirrors CleanDirt but eases the cleaner's alpha toward 1 at the same rate, so the cleaner
    /// shows gradually while spraying lasts.
    /// </summary>
    public void ShowCleaner()
    {
        if (cleanBody)
        {
            BodyDirtCleaner.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(BodyDirtCleaner.GetComponent<Image>().color.a, 1, Time.deltaTime * 0.6f));
        }
        if (cleanFace)
        {
            FaceDirtCleaner.GetComponent<Image>().color = new Color(1, 1, 1, Mathf.Lerp(FaceDirtCleaner.GetComponent<Image>().color.a, 1, Time.deltaTime * 0.6f));
        }
    }

    public void SceneCompleted()
    {
        
        PlaySparkle();
        
        BodyDirt.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        isSceneCompleted = true;
        NextButton.SetActive(true);
        voiceSounds.PlayVoiceSound();
        Towel.SetActive(false);
    }

    public void OnSprayIconClick()
    {
        if (step == 0)
        {
            step++;
            ArrowIndicators[0].SetActive(false);
            Spray.SetActive(true);
            audioSource.PlayOneShot(ClickSound);
        }
    }

    public void OnTowelIconClick()
    {
        if (step == 2)
        {
            step++;
            ArrowIndicators[1].SetActive(false);
            HandIndicator.SetActive(true);
            Towel.SetActive(true);
            audioSource.PlayOneShot(ClickSound);
        }
    }

    /// <summary>
    /// The spray clip starts only when nothing is animating; later touches just restore speed 1 to
    /// resume a clip paused at speed 0. The spray's idle animation is stopped only at the moment
    /// its sound starts.
    /// </summary>
    public void OnSpray_TouchDown()
    {

        if (!GetComponent<Animation>().isPlaying)
        {
            isSpraying = true;
            GetComponent<Animation>().Play("SprayAnimation");
        }
        GetComponent<Animation>()["SprayAnimation"].speed = 1;
        if (!SpraySound.GetComponent<AudioSource>().isPlaying)
        {
            SpraySound.GetComponent<AudioSource>().Play();
            Spray.GetComponent<Animation>().Stop();
        }
    }

    /// <summary>
    /// Pauses rather than stops the clip, silences the spray and clears isSpraying, so the cleaner
    /// stops fading in. The spray's idle animation then resumes.
    /// </summary>
    public void OnSpray_TouchUp()
    {
        GetComponent<Animation>()["SprayAnimation"].speed = 0;
        SpraySound.GetComponent<AudioSource>().Stop();
        isSpraying = false;
        Spray.GetComponent<Animation>().Play();

    }

    public void OnSpray_Drag()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 v = Input.mousePosition;
            // The spray sits 20 pixels above the pointer, so a pointer at (300, 400) puts it at
            // (300, 420).
            v = new Vector3(v.x , v.y + 20, v.z);
            Spray.transform.position = v;
        }
    }

    /// <summary>
    /// Marks the towel as dragged and starts its sound if it is idle. The position follows the
    /// pointer only while the left button is held.
    /// </summary>
    public void OnTowel_Drag()
    {

        Towel.GetComponent<Animation>().Stop();
        if (!TowelSound.GetComponent<AudioSource>().isPlaying)
        {
            TowelSound.GetComponent<AudioSource>().Play();
        }
        isTowelDragging = true;
        if (Input.GetMouseButton(0))
        {
            Towel.transform.position = Input.mousePosition;
        }
    }

    public void OnTowel_EndDrag()
    {
        Towel.GetComponent<Animation>().Play();
        isTowelDragging = false;
    }

    /// <summary>
    /// Ends the spray step by clearing isSpraying and any spray sound. It advances step from 1 to
    /// 2, the only value OnTowelIconClick accepts, and shows the towel arrow.
    /// </summary>
    public void StartStep2()
    {
        PlaySparkle();
        isSpraying = false;
        if (SpraySound.GetComponent<AudioSource>().isPlaying)
        { 
            SpraySound.GetComponent<AudioSource>().Stop();
        }
        step++;
        ArrowIndicators[1].SetActive(true);
        Spray.SetActive(false);
    }

    public void PlaySparkle()
    {
        Sparkle.GetComponent<Animation>().Play();
        audioSource.PlayOneShot(SparkleSound);
    }
}
