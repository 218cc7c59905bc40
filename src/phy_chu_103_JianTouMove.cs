/*
 * Slides this object along local x from -0.15 to 0.15 at speed units per second, then jumps it
 * back and repeats.
 */
using UnityEngine;

public partial class phy_chu_103_JianTouMove : MonoBehaviour 
{
    // Use this for initialization
    void Start()
    {
        targetPos = new Vector3(0.15f, 0, 0);

        resetPos = new Vector3(-0.15f, 0, 0);
    
    }

    public float speed;
    Vector3 targetPos, resetPos;
    // Update is called once per frame
    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetPos, speed*Time.deltaTime);

        // Exact equality works because MoveTowards returns the target itself once it is within one
        // step.
        if(transform.localPosition == targetPos)
        {
            transform.localPosition = resetPos;
        }
    }
}
