/*
 * Makes this object a switch between z rotations of 0 and 24, pairing 0 with a green channel of 1
 * and 24 with 0.3019608 in the zhishideng material. Changes come from a press detected in Update
 * through ShowLine.ShotObj, or from changright and changleft, which read scrollbars named changa1
 * and changa2. A press also writes the new state to guikg. Start only matches the colour to the
 * rotation already set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_052_kaiguan: MonoBehaviour
{
    public Transform zhishideng;
    public Scrollbar guikg = null;

    // Use this for initialization
    void Start ()
    {
        Quaternion q = transform.rotation;
        Vector3 angl = q.eulerAngles;
        // A z of exactly 20 counts as the 0 position here, matching the below-20 tests elsewhere.
        if (angl.z > 20)
        {
            Color col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 0.3019608f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
        else
        {
            Color col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 1f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
    }


    /// <summary>
    /// Starts false and becomes true on any frame without mouse down, so a press toggles the switch
    /// at most once however long it is held.
    /// </summary>
    bool IsFirstFrameDown;

    // Update is called once per frame
    void Update ()
    {
        if (Lab3D.mouseState == Lab3D.MOUSEDOWN)
        {
            if (IsFirstFrameDown && (ShowLine.ShotObj != null))
            {
                IsFirstFrameDown = false;

                // Matched by name, so any object with the same name also toggles on this press.
                if (ShowLine.ShotObj.name == transform.name)
                {
                    OnMouseDown(); 
                }
            }
        }
        else
        {
            IsFirstFrameDown = true;
        }
    }

    void OnMouseDown()
    {
        Color col = new Color();

        Quaternion q = transform.rotation;
        Vector3 angl = q.eulerAngles;
        // Above 20 means the 24 position, so this turns the switch to 0; otherwise it goes to 24.
        if (angl.z > 20)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 1f;

            // guikg is optional; it gets 1 for z 0 and 0 for z 24, the same pairing the scrollbar
            // rule in changright reads back.
            if (guikg)
            {
                guikg.value = 1f;
            }

            zhishideng.GetComponent<Renderer>().material.color = col;
        }
        else
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 0.3019608f;

            if (guikg)
            {
                guikg.value = 0;
            }

            zhishideng.GetComponent<Renderer>().material.color = col;
        }
    }


    public void changright()
    {
        Color col = new Color();

        GameObject go = GameObject.Find("changa1");
        // Returns without change when no object named changa1 exists.
        if (go == null)
        {
            return;
        }

        Scrollbar sc2 = go.GetComponent<Scrollbar>();
        // A value below 0.5 picks the 24 position and dim green; 0.5 or more picks 0 and full
        // green, so 0.5 itself gives z 0.
        if (sc2.value < 0.5f)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 0.3019608f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
        else
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 1f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
    }


    public void changleft()
    {
        Color col = new Color();

        // Same rule as changright, driven by the scrollbar on changa2.
        GameObject go = GameObject.Find("changa2");
        if (go == null)
        {
            return;
        }

        Scrollbar sc2 = go.GetComponent<Scrollbar>();
        if (sc2.value < 0.5f)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 0.3019608f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
        else
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0f);

            col = zhishideng.GetComponent<Renderer>().material.color;
            col.g = 1f;
            zhishideng.GetComponent<Renderer>().material.color = col;
        }
    }
}
