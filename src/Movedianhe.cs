/*
 * Detaches this object from its parent and eases it toward a world position each frame, then can
 * put it back under its first parent at its first local position. onStart begins a move and clears
 * IsShow. ResetState undoes it and sets IsShow. Start must run before ResetState so the parent and
 * position it restores are recorded.
 */
using UnityEngine;

public partial class Movedianhe : MonoBehaviour {

    //记录移动状态
    public bool IsShow;
    public bool IsMove;
    private Transform startParent;//初始的父节点
    private Vector3 startLocalPos, targetPos;
                                 // Use this for initialization

    void Start () {
        startParent = this.transform.parent;
        startLocalPos = this.transform.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
        if (IsMove)
        {
            // Each frame covers 10 * deltaTime of the remaining distance, so at 60 fps about a
            // sixth; any frame longer than 0.1 s clamps the factor to 1 and snaps to the target.
            transform.position =
            Vector3.Lerp(transform.position,
             targetPos, 10 * Time.deltaTime);

            // Unity's Vector3 == is approximate, so the easing, which never lands exactly, still
            // ends the move.
            if (transform.position == targetPos)
            {
                IsMove = false;
            }
        }
    }

    public void onStart(Vector3 pos)
    {
        IsShow = false;
        this.transform.SetParent(null);
        targetPos = pos;
        IsMove = true;
    }

    public void ResetState()
    {
        IsShow = true;
        this.transform.SetParent(startParent);
        // SetParent keeps the world position, so the local position must be set after reparenting.
        this.transform.localPosition = startLocalPos;
        IsMove = false;
    }
}
