/*
 * Lets the player pick a candy shape. The number is saved to PlayerPrefs and an animation plays.
 * OnAnimationComplete saves the music time and opens the pouring scene. Escape goes back to the
 * blender scene.
 */
using UnityEngine;

public class SelectShape : MonoBehaviour {
	
	public AudioClip clickSound;
	public AudioSource audioSource;
	
	void Start(){

        MoPub.requestInterstitialAd(MoPubAdUnitIds._interstitialAdUnit, "");
        MoPub.showBanner(false);
		
	}
	
	void Update(){
		
		if (Input.GetKeyDown(KeyCode.Escape)){

			Application.LoadLevel("BlenderScene");
		}

	}

	public void SelectShapeType(int number){
		audioSource.PlayOneShot(clickSound);
		// The pouring scene reads this number as 1-based to index shape sprites, masks and shape
		// objects.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_SHAPE_SELECTED_NUMBER, number);
		GetComponent<Animation>().Play("ShapesSelectedAnimation");
	}
	
	
	public void OnAnimationComplete(){
		
		Debug.Log("GoTo  Next Scene");

		Constants.backgroungMusicTime = Camera.main.GetComponent<AudioSource>().time;
		
		Application.LoadLevel("PouringScene");
		
	}
	
	
}
