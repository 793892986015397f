/*
 * Lets the player pick a fruit. The chosen number is saved to PlayerPrefs and a confirmation
 * animation plays. OnAnimationComplete then saves the music playback time and loads the blender
 * scene. Escape returns to the main menu.
 */
using UnityEngine;

public class SelectFruit : MonoBehaviour {
	
	public AudioClip clickSound;
	public AudioSource audioSource;

	void Start(){

        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, "");
        MoPub.showBanner(false);
		
	}
	
	void Update(){

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("MainMenu");
        }

	}
	

	public void SelectFruitType(int number)
	{
		audioSource.PlayOneShot(clickSound);
		// The pouring scene reads this value as 1-based, so buttons must pass numbers starting at
		// 1.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER, number);
		GetComponent<Animation>().Play("FruitSelectedAnimation");
	}


	public void OnAnimationComplete(){

		Debug.Log("GoTo  Next Scene");

		Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;

		Application.LoadLevel ("BlenderScene");

	}


}
