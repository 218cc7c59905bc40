/*
 * Drives one moving piece of a Unity scene. Start records its parent and local position, registers
 * it with MiniCtrl and picks a template for a light effect. FixedUpdate moves it while isStart is
 * set, then slows it to a stop once isEnd is set. OnTriggerEnter runs once per start, when it
 * touches an object whose name has a given prefix: it hides that object, frees two of its
 * children, launches the matching children as new moving pieces and plays a light effect.
 * ResetState puts the piece back under its recorded parent and hides it.
 */
using UnityEngine;

public partial class MiniZhiZi : MonoBehaviour 
{
    bool isTrigger;
    public bool isStart;
    public bool isEnd;
    Rigidbody selfRigid;
    public GameObject gmeForward;
    float count;
    public float speed;
    float stopX;
    public GameObject lightPs;
    public Transform RecordParent;
    /// <summary>
    /// Captured in Start; ResetState uses it only when the piece has no parent.
    /// </summary>
    Vector3 RecordLocalPos;
    float timeLife;
    GameObject gmePerfaLight;

    // Use this for initialization
    private void Start()
    {
        selfRigid = this.GetComponent<Rigidbody>();
        if (gmeForward != null)
        {
            transform.right = gmeForward.transform.position - transform.position;
        }
        // The x position at which the flight ends, drawn fresh for each instance.
        stopX = Random.Range(0.3f, 0.5f);
        timeLife = 4f;
        if (transform.parent != null)
        {
            RecordParent = this.transform.parent;
        }
        RecordLocalPos = transform.localPosition;
        MiniCtrl.instance.ListMiniZhizi.Add(this.GetComponent<MiniZhiZi>());
        // Each instance clones the first child of the found object when it triggers.
        gmePerfaLight = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46624)).transform.GetChild(0).gameObject;
    }
    void FixedUpdate()
    {
        if (Time.fixedDeltaTime != 0.01)
        {
            // Inside FixedUpdate, Time.deltaTime equals this step, so every speed and lifetime
            // change below happens in 0.01 s increments.
            Time.fixedDeltaTime = 0.01f;
        }
        if (isStart == true)
        {
            transform.Translate(transform.right * speed * Time.deltaTime, Space.World);
        }
        if (this.isEnd == true && speed != 0)
        {
            // Each step removes 0.0004, so a launch speed of 0.15 falls to zero after 375 steps,
            // about 3.75 s.
            speed -= (Time.deltaTime / 25);
            if (speed <= 0)
            {
                speed = 0;
                this.gameObject.SetActive(false);
            }
        }
        if (isEnd == false && isStart == true)
        {
            timeLife -= Time.deltaTime;
            Vector3 vecPos = transform.position;
            // The flight ends at whichever comes first: reaching stopX, or 4 seconds of travel.
            if (vecPos.x >= stopX || timeLife <= 0)
            {
                isEnd = true;
            }
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (isStart == false)
        {
            return;
        }
        // isTrigger stays set until ResetState, so a piece triggers only once.
        if (isTrigger == true)
        {
            return;
        }
        if (!other.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46654)))
        {
            return;
        }
        isTrigger = true;
        other.gameObject.SetActive(false);

        Transform firstSphere = other.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46674));
        // The children are switched on here, but they stay hidden while the parent object is
        // inactive.
        foreach (Transform child in firstSphere)
        {
            child.gameObject.SetActive(true);
        }
        firstSphere.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.05f);
        MiniCtrl.instance.ListSphere.Add(firstSphere);
        MiniCtrl.instance.ListSphereParent.Add(firstSphere.transform.parent.gameObject);
        // Detaching leaves the sphere under its own physics; its old parent is recorded first so
        // it can be restored.
        firstSphere.SetParent(null);

        Transform secondSphere = other.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46694));
        foreach (Transform child in secondSphere)
        {
            child.gameObject.SetActive(true);
        }
        secondSphere.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -0.05f);
        MiniCtrl.instance.ListSphere.Add(secondSphere);
        MiniCtrl.instance.ListSphereParent.Add(secondSphere.transform.parent.gameObject);
        secondSphere.SetParent(null);

        // index counts only the matching children, so the n-th of them takes listNum[n] as its
        // target.
        int index = 0;
        foreach (Transform child in other.transform)
        {
            if (!child.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46714)))
            {
                continue;
            }
            GameObject obj = child.gameObject;
            obj.GetComponent<MiniZhiZi>().isStart = true;
            obj.GetComponent<MiniZhiZi>().RecordParent = other.transform;
            obj.GetComponent<MiniZhiZi>().timeLife = 4f;
            obj.GetComponent<MiniZhiZi>().speed = 0.15f;
            if (other.GetComponent<MiniNum>() != null)
            {
                obj.GetComponent<MiniZhiZi>().gmeForward = other.GetComponent<MiniNum>().listNum[index];
            }
            index++;
        }
        // Detaching while enumerating shifts the remaining children down, so one pass can miss
        // some; the second pass takes those.
        foreach (Transform child in other.transform)
        {
            if (child.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46714)))
            {
                child.gameObject.SetActive(true);
                child.transform.SetParent(null);
            }
        }
        foreach (Transform child in other.transform)
        {
            if (child.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46714)))
            {
                child.gameObject.SetActive(true);
                child.transform.SetParent(null);
            }
        }
        this.gameObject.SetActive(false);
        lightPs = Instantiate<GameObject>(gmePerfaLight);
        lightPs.transform.position = other.transform.position;
        lightPs.GetComponent<ParticleSystem>().Play();
    }
    public void ResetState()
    {
        isTrigger = false;
        isStart = false;
        isEnd = false;
        speed = 0.15f;
        timeLife = 4f;
        // With no recorded parent, the stored local position is a world position.
        transform.parent = RecordParent;
        if (transform.parent == null)
        {
            transform.localPosition = RecordLocalPos;
        }
        else
        {
            transform.localPosition = Vector3.zero;
        }
        gameObject.SetActive(false);
    }
}
