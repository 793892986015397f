/*
 * Fades a white UI Image out each time its object is enabled, then disables the object.
 */
using UnityEngine;

public class OpacityHandler : MonoBehaviour {
	
	public float initialValue = 1.0f;
	public float speed = 1.5f;
	
    void Start()
    {
    }
	
	void OnEnable () {
		GetComponent<UnityEngine.UI.Image>().color = new Color (1f, 1f, 1f, 1);
	}

	// Update is called once per frame
	void Update () {
		// Lerping toward zero by deltaTime*speed keeps 97.5% of alpha per frame at 60 fps with
		// speed 1.5, so alpha passes 0.1 after about 91 frames.
		GetComponent<UnityEngine.UI.Image>().color = new Color (1f, 1f, 1f, Mathf.Lerp (GetComponent<UnityEngine.UI.Image>().color.a, 0f, Time.deltaTime * speed));
		if (GetComponent<UnityEngine.UI.Image>().color.a < 0.1f)
			gameObject.SetActive (false);
	}
}
