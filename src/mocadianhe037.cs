/*
 * Animates a charge symbol after rubbing. onStart detaches it and eases it to a fixed world point,
 * then parents it to the Sichou object of the scene controller's first glass rod. onStart2 eases
 * it after a live target transform and, once close, adopts that target's parent, local position
 * and scale. ResetState restores the parent and local position captured in Start, so Start must
 * run before any reset.
 */
using UnityEngine;

/// <summary>
/// 磨擦后，电荷符号的移动效果
/// </summary>
public partial class mocadianhe037 : MonoBehaviour {

    public bool IsShow; //电荷是否显示
    public bool IsMove; //是否在移动

    public bool IsMove2; 
    Transform targetTrans;
    Transform startParent;
    Vector3 startLocalPos;
    Vector3 targetPos;

    void Start () {
		startParent = transform.parent;
        startLocalPos = transform.localPosition;
    }

    void Update()
    {
        if (IsMove)
        {
            // At 60 fps the factor is about 0.167, so each frame covers roughly a sixth of the
            // remaining distance.
            transform.position = Vector3.Lerp(transform.position, targetPos, 10 * Time.deltaTime);
            // Exact equality ends the move only once the eased position has fully converged to
            // targetPos.
            if (transform.position == targetPos)
            {
                IsMove = false;
                transform.SetParent(phy_chu_037_S.instance.scriptsBoLiBang1.Sichou.transform);
            }
        }

        if (IsMove2)
        {
            // The target is re-read every frame, so the symbol follows it if it moves; at 60 fps
            // each frame covers about 5% of the gap.
            transform.position = Vector3.Lerp(transform.position, targetTrans.position, 3 * Time.deltaTime);
            // A 0.01 tolerance is used because easing toward a moving point may never match
            // exactly.
            if (Vector3.Distance(transform.position, targetTrans.position) <= 0.01f)
            {
                transform.SetParent(targetTrans.transform.parent);
                transform.localPosition = targetTrans.localPosition;
                transform.localScale = targetTrans.localScale;
                IsMove2 = false;
            }
        }
    }

    /// <summary>
    /// 磨擦后将电荷移动到指定位置
    /// </summary>
    public void onStart(Vector3 pos)
    {
        IsShow = false;
        // Detaching first makes the eased world position independent of the old parent's motion.
        transform.SetParent(null);
        targetPos = pos;
        IsMove = true;
    }

    public void onStart2(Transform trans)
    {
        IsShow = false;
        transform.SetParent(null);
        targetTrans = trans;
        IsMove2 = true;
    }

    /// <summary>
    /// 恢复磨擦前的状态
    /// </summary>
    public void ResetState()
    {
        IsShow = true;
        transform.SetParent(startParent);
        transform.localPosition = startLocalPos;
        IsMove = false;
    }

}
