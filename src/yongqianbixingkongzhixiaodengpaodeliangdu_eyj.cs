/*
 * Keeps cry on dot and moves cry1 by dot's displacement each frame, so cry1 keeps its starting
 * offset from dot.
 */
using UnityEngine;

public partial class yongqianbixingkongzhixiaodengpaodeliangdu_eyj : MonoBehaviour
{
    Vector3 minpos, maxpos, v3;
    private Transform _trans;

    public Transform dot;

    public Transform cry;
    public Transform cry1;


    private void Awake()
    {
        _trans = transform;

        minpos = new Vector3(-0.29f, transform.position.y, transform.position.z);
        maxpos = new Vector3(-0.1f, transform.position.y, transform.position.z);

        v3 = dot.position;
    }

    private void Update()
    {
        // dot position relative displacement

        cry.position = dot.position;

        // v3 holds dot's position from the previous frame (or from Awake), so this difference is
        // this frame's movement.
        v3 = dot.position - v3;

        cry1.position += v3;

        v3 = dot.position;
    }
}
