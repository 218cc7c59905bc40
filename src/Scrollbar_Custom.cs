/*
 * Steps a UI Scrollbar with the left and right arrow keys, clamped to 0..1, by 8 divided by the
 * child count of the parent's first grandchild.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrollbar_Custom : MonoBehaviour
{
    public static float changeSpeed;
    public static float sbVal;
    Scrollbar scb;

//数量
    float childCounts;

    // Use this for initialization
    void Start()
    {
        childCounts = transform.parent.GetChild(0).GetChild(0).childCount;
        // With 16 children each press moves 0.5; with none the step is infinite, so one press
        // reaches an end.
        changeSpeed = 8f/childCounts;
        scb = transform.GetComponent<Scrollbar>();
        sbVal = scb.value;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {

            // sbVal is read from the scrollbar only in Start, so steps continue from the last
            // key-set value, not from any drag.
            sbVal -= changeSpeed;

            if (sbVal < 0)
            {
                sbVal = 0f;
            }

            scb.value = sbVal;

        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {

            sbVal += changeSpeed;

            if (sbVal > 1)
            {
                sbVal = 1f;
            }

            scb.value = sbVal;

        }
    }
}
