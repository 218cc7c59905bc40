/*
 * Pulls a rigidbody ball toward the ciTie transform when it comes within a set range, and holds it
 * still while it is on layer 8 and Lab3D.mouseState is 1. Each frame Update applies the pull,
 * switches between the held and free physics settings, and records whether the ball was let go
 * inside a small reset zone so it can be moved back to its start spot. Collisions with a few
 * objects found by name stop the ball with heavy drag. The first such contact after a hold clears
 * phy_chu_062.instance.isFlash spawns one copy of virtualBall.
 */
using UnityEngine;

public partial class phy_chu_062_Ball : MonoBehaviour
{
    public float speedNum;
    public float offset;
    public Rigidbody ballRigid;
    public Transform ciTie;
    public bool isSelectLookMove;
    public float moveSpeed;
    public GameObject virtualBall;
    public bool isReset;
    Vector3 targetPos;
    void Start()
    {
        speedNum = 0.3f;
        offset = 0.22f;
        ballRigid = transform.GetComponent<Rigidbody>();
        targetPos = new Vector3(0, 0.02f, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // The vector points from the ball to ciTie, so the force below pulls the ball toward it.
        Vector3 vector = ciTie.position - transform.position;
        if (vector.magnitude <= offset)
        {
            if (transform.gameObject.layer != 8 || Lab3D.mouseState != 1)
            {
                // The pull grows as the ball gets closer. At distance 0.11 the scale is 0.3 *
                // (0.22 - 0.11) / 0.22 = 0.15, giving a velocity change of 0.15 * 0.11 = 0.0165
                // per frame along the vector.
                ballRigid.AddForce(vector * speedNum * (offset - vector.magnitude) / offset, ForceMode.VelocityChange); 
            }
        }
        if (transform.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While held, the ball is frozen in place with gravity off, and isFlash is cleared so
            // the next collision can spawn a virtualBall again.
            ballRigid.velocity = Vector3.zero;
            ballRigid.drag = 0.2f;
            ballRigid.useGravity = false;
            phy_chu_062.instance.isFlash = false;
        }
        else
        {
            // Resetting the layer here means the held state lasts only while mouseState stays 1.
            transform.gameObject.layer = 0;
            if (!isSelectLookMove)
            {
                ballRigid.useGravity = true;
            }
        }
        if (ciTie.gameObject.layer == 8)
        {
            if (Lab3D.mouseState==1)
            {
                ballRigid.drag = 0.2f;
            }
        }
        if (Lab3D.mouseState == 1 && transform.gameObject.layer == 8)
        {
            // The reset zone is x from -0.475 to -0.425 and z from -0.04 to 0.04; y is not
            // checked.
            if (transform.position.x <= -0.425f && transform.position.x >= -0.475f && transform.position.z <= 0.04f && transform.position.z >= -0.04f)
            {
                isReset = true;
            }
            else
            {
                isReset = false;
            }
        }
        else if (isReset)
        {
            // This runs on the first frame the hold ends with isReset set, and moves the ball back
            // to its start spot.
            transform.position = new Vector3(-0.48f, 0.065f, 0);
            isReset = false;
        }
    }

    public void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name == "triangleball")
        {
            ballRigid.drag = 2;
        }
        else if (collision.gameObject.name == "inBall" || collision.gameObject.name == "Plane (1)" || collision.gameObject.name == "TheMeatball" || collision.gameObject.name == "yuanTarget")
        {
            // Drag of 20 and zero velocity bring the ball to rest on these named objects for as
            // long as it touches them.
            ballRigid.drag = 20;
            ballRigid.velocity = Vector3.zero;
            phy_chu_062.instance.isFlash = true;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "inBall" || collision.gameObject.name == "Plane (1)" || collision.gameObject.name == "TheMeatball" || collision.gameObject.name == "yuanTarget")
        {
            // The isFlash check makes only the first contact spawn a copy until a hold clears the
            // flag again.
            if (!phy_chu_062.instance.isFlash)
            {
                phy_chu_062.instance.isFlash = true;
                Instantiate(virtualBall,transform.position,Quaternion.identity).gameObject.SetActive(true);
            }
        }
    }
}
