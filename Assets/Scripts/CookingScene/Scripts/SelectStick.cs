/*
 * Lets the player pick a stick. The number is saved to PlayerPrefs and an animation plays.
 * OnAnimationComplete saves the music time and loads the add-ons scene. Escape goes back to the
 * freezing scene.
 */
using UnityEngine;

public class SelectStick : MonoBehaviour {

	public AudioClip clickSound;
	public AudioSource audioSource;

	void Start(){

		
	}
	
	void Update(){
		
		if (Input.GetKeyDown(KeyCode.Escape)){

			Application.LoadLevel("FreezingScene");
		}

	}

	public void SelectStickType(int number){
		audioSource.PlayOneShot(clickSound);
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_STICK_SELECTED_NUMBER, number);
		GetComponent<Animation>().Play("StickSelectedAnimation");
	}

	
	public void OnAnimationComplete(){
		
		Debug.Log("GoTo  Next Scene");

		Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;

		Application.LoadLevel("AdOnsScene");

	}

}
