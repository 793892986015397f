/*
 * Makes four tree images sway gently and endlessly by ping-ponging each one's scale with iTween,
 * starting once when the scene begins.
 */
using UnityEngine;

public class TreesAnimation : MonoBehaviour
{
    public GameObject TreeTopLeft;
    public GameObject TreeTopRight;
    public GameObject TreeBottomLeft;
    public GameObject TreeBottomRight;

    // Use this for initialization
    void Start()
    {
        // Each tree gets a different period, 1.2, 1.5, 1.8 and 1.4 seconds, so the four fall out
        // of step. The targets of 2 to 3 percent keep the motion slight.
        iTween.ScaleTo(TreeTopLeft, iTween.Hash("x", 1.02f, "y", 1.03f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 1.2f));
        iTween.ScaleTo(TreeTopRight, iTween.Hash("x", 1.03f, "y", 1.03f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 1.5f));
        iTween.ScaleTo(TreeBottomLeft, iTween.Hash("x", 1.02f, "y", 1.03f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 1.8f));
        iTween.ScaleTo(TreeBottomRight, iTween.Hash("x", 1.03f, "y", 1.03f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 1.4f));
    }

    // Update is called once per frame
    void Update()
    {

    }

}
