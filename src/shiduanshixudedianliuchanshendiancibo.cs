/*
 * When Start runs, gmeCP001 is placed on dot1. Each frame the AudioSource plays while scrollbar sl
 * is not zero, stops when it is zero, and takes its volume from slider sd. buttonclick1 plays
 * theSound[0] once, puts gmeCP001 at transStart and starts a shake. Update then moves gmeCP001
 * toward transSecond and back toward transStart at 0.01 units per frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class shiduanshixudedianliuchanshendiancibo : MonoBehaviour
{
    public Transform dot1, gmeCP001, dot2, cry2;
    public Scrollbar sl;
    public Slider sd;
    public AudioClip[] theSound;
    public Transform jingshu;
    /// <summary>
    /// Stops Play from being called every frame, which would restart the clip.
    /// </summary>
    private bool isPlay;
    /// <summary>
    /// isShake turns the motion on; isLoop true means heading to transStart, false means heading to
    /// transSecond.
    /// </summary>
    private bool isShake, isLoop;
    /// <summary>
    /// Each arrival counts once. At 20 arrivals, ten at each end, the shake stops with gmeCP001 at
    /// transStart.
    /// </summary>
    private float loopCount;
    public Transform transStart, transSecond;
    // Use this for initialization
    void Start()
    {
        gmeCP001.position = dot1.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (sl.value != 0)
        {
            if (!isPlay)
            {
                GetComponent<AudioSource>().Play();
                isPlay = true;
            }
        }
        else
        {
            GetComponent<AudioSource>().Stop();
            isPlay = false;
        }
        // Volume follows the slider every frame.
        GetComponent<AudioSource>().volume = sd.value;
        if (isShake)
        {
            if (isLoop)
            {
                gmeCP001.transform.position = Vector3.MoveTowards(gmeCP001.transform.position, transStart.position, 0.01f);
                if (gmeCP001.transform.position == transStart.position)
                {
                    isLoop = false;
                    loopCount++;
                    if (loopCount == 20)
                    {
                        isShake = false;
                        isLoop = false;
                        loopCount = 0;
                    }
                }
            }
            else
            {
                gmeCP001.transform.position = Vector3.MoveTowards(gmeCP001.transform.position, transSecond.position, 0.01f);
                if (gmeCP001.transform.position == transSecond.position)
                {
                    isLoop = true;
                    loopCount++;
                    if (loopCount == 20)
                    {
                        isShake = false;
                        isLoop = false;
                        loopCount = 0;
                    }
                }
            }
        }
    }
    public void buttonclick1()
    {
        isShake = true;
        isLoop = false;
        loopCount = 0;
        GetComponent<AudioSource>().PlayOneShot(theSound[0]);
        // Starting from transStart with isLoop false makes the first move go toward transSecond.
        // theSound must have an element 0.
        gmeCP001.transform.position = transStart.position;
    }
}
