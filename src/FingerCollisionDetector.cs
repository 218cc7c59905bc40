/*
 * Keeps a HandPart informed of which non-kinematic rigidbodies this finger trigger touches. Each
 * new contact is reported through TouchObject and recorded in CollidedObjects. Once that set is
 * empty and the finger is not bending, the touched flags are cleared on the part and on a root
 * previous bone.
 */
using UnityEngine;

public class FingerCollisionDetector : MonoBehaviour
{

    public HandPart ThisHandPart;


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<Rigidbody>() != null)
        {
            // Objects without a Rigidbody, or with a kinematic one, are ignored on entry.
            if (!col.gameObject.GetComponent<Rigidbody>().isKinematic)
            {
                ThisHandPart.TouchObject(col.gameObject);
                ThisHandPart.CollidedObjects.Add(col.gameObject);
            }
        }
    }


    private void OnTriggerExit(Collider col)
    {
        ThisHandPart.CollidedObjects.Remove(col.gameObject);
    }


    private void Update()
    {
        if (ThisHandPart.CollidedObjects.Count == 0)
        {
            if (!ThisHandPart.IsBending)
            {
                ThisHandPart.IsTouchedObject = false;

                if (ThisHandPart.PrevFingerBone.IsRoot)
                {
                    ThisHandPart.PrevFingerBone.IsTouchedObject = false;
                }
            }
        }
    }
}
