/*
 * Sets b true when a collider named "zhongzi" enters this trigger and false when it leaves. The
 * other two scripts read b before they start their animations.
 */
using UnityEngine;

public class duizhiliangshouhengdinglvdetanjiu_zxp : MonoBehaviour
{
    public bool b;
    private void OnTriggerEnter(Collider other)
    {
        UnityEngine.Debug.Log(other.name);
        if (other.name == "zhongzi")
        {
            b = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "zhongzi")
        {
            b = false;
        }
    }
}
