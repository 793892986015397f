/*
 * Raises the mask's anchored position a little every physics step, so the mask keeps sliding
 * upward.
 */
using UnityEngine;
public class MaskingScript : MonoBehaviour
{
    public GameObject mask;
    public GameObject[] obj;
    void Start()
    {
    }

    private void FixedUpdate()
    {
        mask.GetComponent<RectTransform>().anchoredPosition3D +=
                new Vector3(0.0f, (Time.deltaTime)+0.5f, 0.0f);
    }
}
