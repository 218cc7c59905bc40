/*
 * Keeps this body from drifting unless it moves at least 0.01 in +x per frame, but only once a is
 * assigned. Gravity is turned on every frame.
 */
using UnityEngine;

public partial class phy_chu_063 : MonoBehaviour
{
    public shangmiandeqizihuizhenyangyundong a;
    bool Ischange =false ;
    public bool IsDeb;
    Vector3 newPos, oldPos;
    // Start is called before the first frame update
    void Start()
    {
        newPos = this.transform.position;
        oldPos = newPos;
    }

    // Update is called once per frame
    void Update()
    {
        if (a != null)
        {
            newPos = this.transform.position;
            // Any smaller or negative x step puts x back and halves the z change. oldPos is kept
            // so slow drift cannot build up.
            if (newPos.x - oldPos.x < 0.01f)
            {
                this.transform.position = new Vector3(oldPos.x, newPos.y, oldPos.z / 2 + newPos.z / 2);
                newPos = oldPos;
            }
            if (a.zhu)
            {
                if (!Ischange)
                {
                    Ischange = true;
                }
            }
            oldPos = newPos;
        }
        this.gameObject.GetComponent<Rigidbody>().useGravity = true;
    }
}
