/*
 * Shows the candy built in earlier scenes. The shape object, its fruit-specific sprite and the
 * stick sprite are picked from numbers saved in player prefs. ChaneFaceExpression plays a voice
 * line and swaps in a random face. An interstitial ad is requested on start, and Escape returns to
 * stick selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdOnsScript : MonoBehaviour
{
    public CandyShape[] fruits;
    public GameObject[] candyShapes;
    public GameObject stick;
    public Sprite[] stickSprites;
    public GameObject nextButton;
    public GameObject audioSource;
    public GameObject faceExpression;
    public Sprite[] faceExpressionsSprites;
    VoiceSounds voiceSounds;

    // Use this for initialization
    void Start()
    {
        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, string.Empty);
        voiceSounds = FindObjectOfType<VoiceSounds>();

        // The saved numbers are 1-based and each is reduced by one to index its array, so fruit 3
        // with shape 2 shows candyShapes[1] with fruits[2].shapeSprites[1].
        int fruit = PlayerPrefs.GetInt(Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER);
        int shape = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHAPE_SELECTED_NUMBER);
        int stick_number = PlayerPrefs.GetInt(Constants.PLAYER_PREF_STICK_SELECTED_NUMBER);
        for (int i = 0; i < candyShapes.Length; i++)
        {
            candyShapes[i].SetActive(false);
        }
        candyShapes[shape - 1].SetActive(true);
        candyShapes[shape - 1].GetComponent<Image>().sprite = fruits[fruit - 1].shapeSprites[shape - 1];
        stick.GetComponent<Image>().sprite = stickSprites[stick_number - 1];
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("StickSelection");
        }
    }

    
    public void ChaneFaceExpression()
    {

        voiceSounds.PlayVoiceSound();
        // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can come
        // out, including the face already shown.
        faceExpression.GetComponent<Image>().sprite = faceExpressionsSprites[Random.Range(0, faceExpressionsSprites.Length)];
    }
}
