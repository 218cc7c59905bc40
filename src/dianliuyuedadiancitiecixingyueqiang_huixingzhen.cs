/*
 * Each pin compares its own threshold maxf with the shared level f: when f is above the threshold
 * the pin is pushed toward the shared dot, and when f is below it the pin snaps back to its spawn
 * pose. On touching anything named TieDing it turns kinematic and takes that name, so later pins
 * can stick to it as well.
 */
using UnityEngine;

public partial class dianliuyuedadiancitiecixingyueqiang_huixingzhen : MonoBehaviour
{
    Vector3 csweizi;
    /// <summary>
    /// Shared by all pins and written by the slider script.
    /// </summary>
    public static float f;

    private bool canmove = false;
    Quaternion JiaoDu;


    public float maxf=0.9f;

    public float movespeed = 0.1f;
    MeshRenderer renderDingZi;
    private bool isMove;
    void Start()
    {
        csweizi = transform.position;
        JiaoDu = transform.rotation;

        renderDingZi=GameObject.Find("XingXingZhen").transform.Find("TieDing").GetComponent<MeshRenderer>();
    }
    void Update()
    {
        // Force grows with distance, 100 per unit of offset to the dot; turning off kinematic lets
        // physics move the pin.
        if (maxf < f && canmove)
        {
            Vector3 a = new Vector3();

            a = dianliuyuedadiancitiecixingyueqiang_huakuai.dot.position - transform.position;

            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().AddForce(100f * a);
        }
        else if (!GetComponent<Rigidbody>().isKinematic)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
        }

        // A level below the threshold resets the pose every frame and enables pulling; when maxf
        // equals f, neither the pull nor the reset happens.
        if (maxf > f)
        {
            transform.position = csweizi;

            canmove = true;

            name = "－";

            transform.rotation = JiaoDu;

            ((Rigidbody)this.transform.GetComponent("Rigidbody")).freezeRotation = true;
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        // Handled on both enter and stay, so contact that is already ongoing still attaches the
        // pin.
        if (collision.collider.name == "TieDing")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            name = "TieDing";
            transform.GetComponent<Rigidbody>().freezeRotation = false;
        }
    }
    private void OnCollisionEnter (Collision collision)
    {
        if (collision.collider.name == "TieDing")
        { GetComponent<Rigidbody>().isKinematic = true; name = "TieDing"; transform.GetComponent<Rigidbody>().freezeRotation = false; }
    }


}
