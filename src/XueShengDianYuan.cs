/*
 * A Unity component that works as a two-position switch: a z rotation of 0 means on (indicator
 * object shown, optional scrollbar at 1) and a z rotation of 24 means off (indicator hidden,
 * scrollbar at 0). Start sets the indicator from the current angle and caches a circuit script
 * found on a named scene object. Mouse clicks, a trigger press while ShowLine reports this object
 * as held, and a one-shot flip shortly after a tagged collider enters all apply the same toggle.
 * chang instead sets the state from a scrollbar found by name, and also updates the circuit
 * script's powered flag and its cylinder renderers.
 */
using UnityEngine;
using UnityEngine.UI;

public class XueShengDianYuan : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject zhishideng;
    public Scrollbar guikg;
    /// <summary>
    /// Time of the last "ShouDian1" trigger entry. The value 0 means no entry yet, which keeps
    /// Update from flipping the switch at startup.
    /// </summary>
    float fTimeTriggleExit;
    /// <summary>
    /// Set once the delayed flip has run, so each trigger entry causes at most one flip.
    /// </summary>
    bool Isch = false;
    tanjiutongdianluoxianguancichang script;

    void Start()
    {
        Quaternion rotation = this.transform.rotation;
        Vector3 rotationEuler = rotation.eulerAngles;
        // The threshold of 20 separates the two positions, 0 and 24. eulerAngles reports z in
        // 0..360, so a small negative tilt reads as about 350 and is treated like the off
        // position.
        if (rotationEuler.z > 20)
        {
            zhishideng.SetActive(false);
        }
        else
        {
            zhishideng.SetActive(true);
        }
        script = GameObject.Find("ZhuShiJian_DianLuDSC").GetComponent <tanjiutongdianluoxianguancichang>();
    }

    // Update is called once per frame
    void Update()
    {
        // Example: an entry at t=5.0 flips the switch on the first frame after t=5.2. Isch then
        // blocks repeats until the next entry.
        if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0 && Isch == false)
        {
            Quaternion rotation = this.transform.rotation;
            Vector3 rotationEuler = rotation.eulerAngles;
            if (rotationEuler.z > 20)
            {
                transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0));
                if (guikg != null)
                    guikg.value = 1;
                zhishideng.SetActive(true);
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24));
                if (guikg != null)
                    guikg.value = 0;
                zhishideng.SetActive(false);
            }
            Isch = true;
        }
        // ShowLine's static fields are shared state. The switch toggles once for each frame in
        // which the trigger-press flag is true.
        if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforRay == this.gameObject)
        {
            if (ShowLine.TriggerPressedThisFrame)
            {
                Quaternion rotation = this.transform.rotation;
                Vector3 rotationEuler = rotation.eulerAngles;
                if (rotationEuler.z > 20)
                {
                    transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0));
                    if (guikg != null)
                        guikg.value = 1;
                    zhishideng.SetActive(true);
                }
                else
                {
                    transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24));
                    if (guikg != null)
                        guikg.value = 0;
                    zhishideng.SetActive(false);
                }
            }
        }

    }


    private void OnMouseDown()
    {
        Quaternion rotation = this.transform.rotation;
        Vector3 rotationEuler = rotation.eulerAngles;
        if (rotationEuler.z > 20)
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0));
            if (guikg!=null)
            {
                guikg.value = 1;
            }
            zhishideng.SetActive(true);
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24));
            if (guikg != null)
            {
                guikg.value = 0;
            }
            zhishideng.SetActive(false);
        }
    }


    /// <summary>
    /// Sets the state from the scrollbar named "Scrollbar Horizontal", not from guikg; a value
    /// below 0.5 means off. It returns silently if that object is absent. It uses the script cached
    /// in Start, so it must not run before Start.
    /// </summary>
    public void chang()
    {
        GameObject obj = GameObject.Find("Scrollbar Horizontal");
       
        if(obj == null)
            return;
        Scrollbar scrollbar = obj.GetComponent<Scrollbar>();
        if (scrollbar.value < 0.5f)
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 24));
            zhishideng.SetActive(false);
            script.IsYouDian = false;
            // ListCylinderRight is indexed with ListCylinderLeft's count, so the right list must
            // be at least as long as the left one.
            for (int i = 0; i < script.ListCylinderLeft.Count; i++)
            {
                script.ListCylinderLeft[i].enabled = false;
                script.ListCylinderRight[i].enabled = false;
            }
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 0));
            zhishideng.SetActive(true);
            script.IsYouDian = true;
            // When IsShowD is false, power is turned on but the cylinders keep their current
            // enabled state.
            if (script.IsShowD == false)
                return;
            for (int i = 0; i < script.ListCylinderLeft.Count; i++)
            {
                // DianLiuDir chooses which side is shown: true enables only the right cylinders,
                // and false enables only the left ones.
                script.ListCylinderLeft[i].enabled = !script.DianLiuDir;
                script.ListCylinderRight[i].enabled = script.DianLiuDir;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ShouDian1")
        {
            fTimeTriggleExit = Time.time;
            Isch = false;
        }
    }


}
