/*
 * Drives a two-position switch. A z rotation of 0 means on, with the indicator shown and the
 * linked scrollbar at 1. A z rotation of 24 means off, with the indicator hidden and the scrollbar
 * at 0. A mouse click, a VR trigger press while the ray holds this object, or a tagged collider
 * entering each flip it; the collider path flips once, 0.2 seconds after the latest entry, using
 * fTimeTriggleExit and Isch. chang instead sets the position from a named scrollbar and shows or
 * hides the linked script's cylinders, line and theory objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class xueshengdianyuan048 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Any z above 20 counts as off, so the states 0 and 24 fall on either side; the indicator
        // starts matching the placed rotation.
        if (base.transform.rotation.eulerAngles.z > 20)
        {
            zhishideng.SetActive(false);
            return;
        }
        zhishideng.SetActive(true);
    }
    public GameObject zhishideng;
    // Update is called once per frame
    void Update()
    {
        // A zero timestamp means no entry has happened yet, and Isch limits this to one flip per
        // entry. For example, an entry at 5.0 s flips on the first frame after 5.2 s.
        if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0 && !Isch)
        {
            if (transform.rotation.eulerAngles.z > 20)
            {
                transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0);
                if (this.guikg)
                {
                    this.guikg.value = 1;
                }
                zhishideng.SetActive(true);
            }
            else
            {
                transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24);
                if (this.guikg)
                {
                    this.guikg.value = 0;
                }
                zhishideng.SetActive(false);
            }
            Isch = true;
        }

        if (CameraMain_S.IsVR && ShowLine.ObjInHandforRay != null)
        {
            if (ShowLine.ObjInHandforRay == this.gameObject)
            {
                // Flips only on the frame the trigger is pressed, so holding it does not toggle
                // every frame.
                if (ShowLine.TriggerPressedThisFrame)
                {
                    if (transform.rotation.eulerAngles.z > 20)
                    {
                        transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0);
                        if (this.guikg)
                        {
                            this.guikg.value = 1;
                        }
                        zhishideng.SetActive(true);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24);
                        if (this.guikg)
                        {
                            this.guikg.value = 0;
                        }
                        zhishideng.SetActive(false);
                    }
                }
            }
        }
    }

    private void OnMouseDown()
    {
        if (transform.rotation.eulerAngles.z > 20)
        {

            transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0);
            if (this.guikg)
            {
                this.guikg.value = 1;
            }
            zhishideng.SetActive(true);
            return;
        }

        transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24);
        if (this.guikg)
        {
            this.guikg.value = 0;
        }
        zhishideng.SetActive(false);
    }
    /// <summary>
    /// Time of the latest tagged entry; a new entry within 0.2 s pushes the delayed flip later.
    /// </summary>
    private float fTimeTriggleExit;
    private bool Isch;
    public void chang()
    {
        var g2 = GameObject.Find("锛嶅悊璁恒€€OFF");
        if (g2 == null)
            return;
        Scrollbar s = g2.GetComponent<Scrollbar>();

        // Values below 0.5 mean off; at 0.5 or above, the cylinders and theory object follow
        // IsShowD and the line follows IsShowLine. guikg is not written here.
        if (s.value < 0.5f)
        {
            transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 24);
            zhishideng.SetActive(false);
            for (int i = 0; i < script.ListCylinderLeft.Count; i++)
            {
                script.ListCylinderLeft[i].enabled = false;
            }
            script.gmeLine.SetActive(false);
            script.gmeExamTheory.SetActive(false);
        }
        else
        {
            transform.rotation = Quaternion.Euler(base.transform.rotation.eulerAngles.x, base.transform.rotation.eulerAngles.y, 0);
            zhishideng.SetActive(true);
            for (int i = 0; i < script.ListCylinderLeft.Count; i++)
            {
                script.ListCylinderLeft[i].enabled = script.IsShowD;
            }
            script.gmeExamTheory.SetActive(script.IsShowD);
            script.gmeLine.SetActive(script.IsShowLine);
        }
        // Reached only when the named scrollbar was found, since a missing object returns earlier.
        Lab3D.isMouseCtrlButton = true;
    }
    public tongdianluoxianguandecichang script;
    public Scrollbar guikg;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31732))
        {
            // Records the entry time and rearms the delayed flip checked in Update.
            fTimeTriggleExit = Time.time;
            Isch = false;
        }
    }


}
