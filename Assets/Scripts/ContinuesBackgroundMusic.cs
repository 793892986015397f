/*
 * Keeps one background track across scenes. The first Awake in a session picks a random track
 * index and stores it, and each Awake plays the stored track from the saved position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContinuesBackgroundMusic : MonoBehaviour
{
    public AudioClip[] backgroundMusics;

    void Start()
    {
        
    }

    void Awake()
    {
        
       
            if (!Constants.isBackgroundMusicSelected)
            {
                // Random.Range(0, 1000) yields 0 to 999, and the modulo folds that into a valid
                // index. With 3 tracks, 500 gives index 2.
                int randomValue = Random.Range(0, 1000) % backgroundMusics.Length;
                PlayerPrefs.SetInt(Constants.PLAYER_PREF_BACKGROUND_MUSIC_NUMBER, randomValue);
                Constants.isBackgroundMusicSelected = true;
            }
            int rand = PlayerPrefs.GetInt(Constants.PLAYER_PREF_BACKGROUND_MUSIC_NUMBER);
            Camera.main.GetComponent<AudioSource>().clip = backgroundMusics[rand];
            Camera.main.GetComponent<AudioSource>().time = Constants.backgroungMusicTime;
            Camera.main.GetComponent<AudioSource>().Play();
        
    }
    void Update()
    {

    }

    void OnDestroy()
    {
    
    }

}
