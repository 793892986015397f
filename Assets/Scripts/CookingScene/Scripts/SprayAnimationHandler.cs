using UnityEngine;

public class SprayAnimationHandler : MonoBehaviour {
	
	private BodyCleanSceneScript bodyCleanSceneScript;
	// Use this for initialization
	void Start () {
		
		bodyCleanSceneScript = FindObjectOfType<BodyCleanSceneScript>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Passes to StartStep2 of the BodyCleanSceneScript found in Start; throws if none was active
	/// then.
	/// </summary>
	public void OnAnimationComplete(){
		
		bodyCleanSceneScript.StartStep2 ();
	}
}
