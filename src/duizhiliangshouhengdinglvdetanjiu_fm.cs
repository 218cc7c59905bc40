/*
 * Sets b true when a collider named "jzd" enters this trigger and false when it leaves. The name
 * of every entering collider is logged.
 */
using UnityEngine;

public class duizhiliangshouhengdinglvdetanjiu_fm : MonoBehaviour
{
    public bool b;
    private void OnTriggerEnter(Collider other)
    {
        UnityEngine.Debug.Log(other.name);
        if(other.name == "jzd")
        {
            b = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "jzd")
        {
            b = false;
        }
    }
}
