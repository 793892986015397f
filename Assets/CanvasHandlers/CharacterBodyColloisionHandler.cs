/*
 * Sets the clean scene's isTowelRubbing flag while a trigger collider named exactly Towel overlaps
 * this body, and clears it when that collider leaves. The scene script is looked up once at start.
 */
using UnityEngine;

public class CharacterBodyColloisionHandler : MonoBehaviour
{

    BodyCleanSceneScript bodyCleanSceneScript;

    // Use this for initialization
    void Start()
    {
        bodyCleanSceneScript = FindObjectOfType<BodyCleanSceneScript>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Hello"+other.gameObject.name);
        if (other.gameObject.name == "Towel")
        {
            bodyCleanSceneScript.isTowelRubbing = true;
         }
    }


    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "Towel")
        {
            bodyCleanSceneScript.isTowelRubbing = false;
        }
    }
}
