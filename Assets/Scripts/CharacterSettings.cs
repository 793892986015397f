/*
 * Applies the saved character choice, 1 or 2, to the character sprite and eyes. When showSadFace
 * is set, it also shows that character's sad face until HideSadFace hides both.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharacterSettings : MonoBehaviour
{
    public GameObject character;
    public GameObject GirlsEyes;
    public GameObject BoyEyes;
    public Sprite[] characterSprites;
    public GameObject BoySadFace;
    public GameObject GirlSadFace;
    public bool showSadFace;
    // Use this for initialization
    void Start()
    {
        // A saved value other than 1 or 2, such as the 0 PlayerPrefs returns when nothing was
        // stored, matches neither branch, so the scene keeps its default look.
        if (characterSprites != null)
        {
            if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_CHARACTER) == 1)
            {
                SetCharacter(1);
                if (showSadFace)
                {
                    GirlSadFace.SetActive(true);
                    BoySadFace.SetActive(false);
                }
            }
            if (PlayerPrefs.GetInt(Constants.PLAYER_PREF_CHARACTER) == 2)
            {
                SetCharacter(2);
                if (showSadFace)
                {
                    BoySadFace.SetActive(true);
                    GirlSadFace.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Persists the choice for later scenes and uses number minus one as the sprite index. Number 1
    /// shows the girl's eyes; any other number shows the boy's eyes.
    /// </summary>
    public void SetCharacter(int characterNumber)
    {
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_CHARACTER, characterNumber);
        character.GetComponent<Image>().sprite = characterSprites[characterNumber - 1];

        if (characterNumber == 1)
        {
            GirlsEyes.SetActive(true);
            BoyEyes.SetActive(false);
        }
        else
        {
            GirlsEyes.SetActive(false);
            BoyEyes.SetActive(true);
        }

    }

    public void HideSadFace()
    {
        BoySadFace.SetActive(false);
        GirlSadFace.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
