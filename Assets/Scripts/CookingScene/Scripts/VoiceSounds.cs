using UnityEngine;

public class VoiceSounds : MonoBehaviour {
	
	public AudioClip[] VoiceSoundsArray;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayVoiceSound(){

        // The integer Range excludes its maximum, so the index stays in bounds. An empty array
        // throws. The main camera needs an AudioSource.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(VoiceSoundsArray[UnityEngine.Random.Range(0, VoiceSoundsArray.Length)]);
	}

}
