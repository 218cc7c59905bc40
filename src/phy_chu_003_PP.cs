/*
 * Plays the attached sound when this body hits the object named phy_chu_003_jianzuo, at most three
 * times, louder for a faster vertical impact.
 */
using UnityEngine;

public class phy_chu_003_PP : MonoBehaviour
{
    public AudioSource theSound;
    int i;
    public int countPlay;

    void Start()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "phy_chu_003_jianzuo")
        {
            // countPlay values 0, 1 and 2 pass, so the fourth and later hits are silent.
            if (countPlay > 2)
                return;

            countPlay++;
            i++;
            if (theSound.isPlaying)
            {
                theSound.Stop();
            }
            theSound.volume = Mathf.Abs(this.gameObject.GetComponent<Rigidbody>().velocity.y);
            theSound.Play();
        }
    }
}
