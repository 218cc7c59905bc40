/*
 * Orbits this transform around target while the right mouse button or a second touch is held,
 * applying changes in LateUpdate. Button and touch events set rotating and choose mouse or touch
 * input with per-device speeds. While rotating, horizontal input accumulates into yaw x, and the
 * transform is placed distance units behind target along that yaw. x and y are static, so all
 * instances share them. restart puts the yaw back to 0.
 */
using UnityEngine;

public class MouseOrbitC : MonoBehaviour
{
    //公共部分
    public Transform target;
    private float distance;
    private float xSpeed;
    private float ySpeed;
    private float yMinLimit ;
    private float yMaxLimit;

    private static float x = 0.0f;
    private static float y = 0.0f;
    bool rotating;

    bool istouch;
    // Use this for initialization
    void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        // The orbit radius is fixed here from the starting distance and kept by every later
        // placement.
        distance = Vector3.Distance(target.position, transform.position);


    }

    void LateUpdate()
    {
        Touch touch1, touch2, touch3;

        Quaternion rotation;
        Vector3 position;

        //PC
        if (Input.GetMouseButtonUp(1))
        {
            rotating = false;
        }
        if (Input.GetMouseButtonDown(1))
        {
            rotating = true;
            istouch = false;
            // Mouse speeds are double the touch speeds set below.
            xSpeed = 250;
            ySpeed = 120;
        }

        //Touch begin
        if (Input.touchCount == 2)
        {
            // Only the second finger (index 1) beginning starts a touch orbit; its deltaPosition
            // then drives the angles.
            touch1 = Input.GetTouch(1);
            if (touch1.phase == TouchPhase.Began)
            {
                // Flag for can rotation update
                rotating = true;
                istouch = true;
                xSpeed = 125;
                ySpeed = 60;
            }
        }

        // Touch(es) end
        if (Input.touchCount == 2)
        {
            // Lifting either of the two fingers stops rotating.
            touch2 = Input.GetTouch(1);
            if (touch2.phase == TouchPhase.Ended)
            {
                // Stop rotation charging
                rotating = false;
            }
            else
            {
                touch3 = Input.GetTouch(0);
                if (touch3.phase == TouchPhase.Ended)
                {
                    rotating = false;
                }
            }
        }

        // Can rotation view
        if ((bool)target)
        {
            if (rotating)
            {
                // Change is input times speed times 0.02, e.g. axis 1 at xSpeed 250 adds 5
                // degrees; rotation*(0,0,-distance) then puts the transform behind target.
                if (istouch) x += Input.GetTouch(1).deltaPosition.x * xSpeed * 0.02f;
                else x += Input.GetAxis(EncryptedStrings.Get(30058)) * xSpeed * 0.02f;
               

                // Calculate angle
                if (istouch) y -= Input.GetTouch(1).deltaPosition.y * ySpeed * 0.02f;
               else y -= Input.GetAxis(EncryptedStrings.Get(30076)) * ySpeed * 0.02f;

                // Limit min and max angle
                y = ClampAngle(y, yMinLimit, yMaxLimit);

                // Check rotation
                rotation = Quaternion.Euler(0, x, 0);

                // Apply position
                position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

                // Set rotation
                transform.rotation = rotation;

                // Check position
                transform.position = position;
            }
        }
    }
    /// <summary>
    /// Wraps once by 360 before clamping to min..max.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Needs Start to have run, since it reuses the stored distance to re-place the transform
    /// behind target.
    /// </summary>
    public void restart()
    {
        // Check
        x =  0;
        y =  0;
        var rotation = Quaternion.Euler(0, x, 0);
        var position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
        transform.rotation = rotation;
        transform.position = position;
    }
}
