using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickSoundHandler : MonoBehaviour {

    public AudioClip clickSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayClickSound()
    {
        // PlayOneShot layers the click over the camera's music without replacing its clip.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}
