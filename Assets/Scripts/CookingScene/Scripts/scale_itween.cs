/*
 * Pulses its own object's scale back and forth every 0.8 seconds with iTween.
 */
using UnityEngine;

public class scale_itween : MonoBehaviour
{
    public bool scaleNormal = true;
    public float x = 1.1f;
    public float y = 0.9f;

    // Use this for initialization
    void Start()
    {
        // When scaleNormal is set, both axes go to x for an even pulse. Otherwise x and y differ,
        // so with the defaults the object widens to 1.1 while shrinking to 0.9 in height.
        if (scaleNormal)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", x, "y", x, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
        }
        else
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", x, "y", y, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
