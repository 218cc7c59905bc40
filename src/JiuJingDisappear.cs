/*
 * Shrinks the object on every frame by Time.deltaTime/50 on each axis and holds any axis at zero
 * once it reaches or passes zero. When all three axes are zero, it deactivates the object and
 * restores the scale captured in Start, so the object is full size again if it is re-enabled.
 */
using UnityEngine;

public partial class JiuJingDisappear : MonoBehaviour {
    Vector3 scale;


    // Use this for initialization
    void Start () {
        scale = transform.localScale;
        
    }

    // Update is called once per frame
    void Update () {
        if (transform.localScale.x > 0) {

            // At this rate one unit of scale takes fifty seconds to disappear.
            transform.localScale -= new Vector3(Time.deltaTime / 50, 0, 0);

        } else {

            transform.localScale = new Vector3(0, transform.localScale.y, transform.localScale.z);

        }

        if (transform.localScale.y > 0) {

            transform.localScale -= new Vector3(0, Time.deltaTime / 50, 0);

        } else {

            transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);

        }

        if (transform.localScale.z > 0) {

            transform.localScale -= new Vector3(0, 0, Time.deltaTime / 50);

        } else {

            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 0);

        }

        if (transform.localScale == Vector3.zero) {

            gameObject.SetActive(false);

            transform.localScale = scale;
        }
    }
}
