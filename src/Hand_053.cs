/*
 * Each time it is enabled, this object is placed 0.03 above the higher of two reference objects,
 * waits one second, then moves along its local forward axis until its z falls below 0.406 and it
 * switches itself off.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class Hand_053 : MonoBehaviour {
    Vector3 vecAwake;

    private float ActiveTime;

    public GameObject gmeCanKao1;
    public GameObject gmeCanKao2;


    public Hand_053()
    {
       
    }

    void OnEnable()
    {
        Vector3 v3 = gmeCanKao1.transform.position;
        if (v3.y > gmeCanKao2.transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, gmeCanKao1.transform.position.y + 0.03f, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, gmeCanKao2.transform.position.y + 0.03f, transform.position.z);
        }
        // Saved so Update can put the object back here when it deactivates; the next OnEnable then
        // recomputes only y.
        vecAwake = transform.position;
    }

    void Update () {
       
        ActiveTime += Time.deltaTime;

        if (ActiveTime > 1f)
        {
            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 0.1f);
        }

        if (gameObject.transform.position.z < 0.406f)
        {
            gameObject.SetActive(false);

            transform.position = vecAwake;
            ActiveTime = 0f;
        }
    }
}
