// A small working replacement for the iTween plug-in, not iTween itself: only what the game calls, ScaleTo,
// which scales its target linearly to the given x and y over `time` seconds and back, again and again.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        pingPong
    }

    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = new Vector3((float)args["x"], (float)args["y"], tween.from.z);
        tween.time = (float)args["time"];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = elapsed % (2 * time) / time;
        if (t > 1)
        {
            t = 2 - t;
        }
        transform.localScale = new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), from.z);
    }
}
