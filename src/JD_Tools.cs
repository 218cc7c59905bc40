/*
 * Per-frame helpers that ease the main camera, its look-at point (held on Lab3D.labScene) and
 * arbitrary transforms toward targets. Each helper is meant to be called once per frame until it
 * reports arrival through an optional MoveEnd callback. Some overloads ease with Lerp by a
 * fraction of the remaining gap; others advance at a constant rate derived from start, end and a
 * duration. The timed and stepped variants keep their progress in counters the caller passes by
 * ref. The curved move keeps its progress in the shared static t, so only one such curve can run
 * at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JD_Tools
{
    // 本类用于存放不用挂在物体的方法

    public delegate void MoveEnd();

    /// <summary>
    /// Progress along the curve in the GoMove overload that takes a mid point, shared by all
    /// callers; it is reset to 0 whenever the transform sits exactly on the start position.
    /// </summary>
    public static float t;

    public static float[] speed = new float[100];
    // 匀速移动相机
    public static void CameraMove(Vector3 endPos, Vector3 lookAtEndPos, MoveEnd endFun = null, float posSpeed = 5, float rotSpeed = 5)
    {

        var distance = Camera.main.transform.position-endPos;

        // Arrival needs both the position and the look-at point within 0.001 of their targets;
        // only then are both snapped, the mouse-control flag cleared and endFun fired, again on
        // every later call while at the target.
        if (distance.magnitude < 0.001f)
        {
            var rotateDistance = Lab3D.labScene.lookAtPositionNow1-lookAtEndPos;

            if (rotateDistance.magnitude < 0.001f)
            {
                Camera.main.transform.position = endPos;
                Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
                Lab3D.isMouseCtrlButton = false;
                if (endFun != null)
                {
                    endFun();
                }
                return;
            }
        }

        // Each frame covers posSpeed*deltaTime of the remaining gap, e.g. 5*0.02 = 10% at 50 fps,
        // so motion slows near the end and relies on the 0.001 threshold to finish.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, endPos, posSpeed * Time.deltaTime);
        Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(Lab3D.labScene.lookAtPositionNow1, lookAtEndPos, rotSpeed * Time.deltaTime);

        Lab3D.isMouseCtrlButton = true;
    }

    //根据时间移动相机
    public static void CameraMove(Vector3 startPos, Vector3 endPos, Vector3 lookAtStartPos, Vector3 lookAtEndPos, ref float time, float endTime, MoveEnd endFun = null)
    {
        // time belongs to the caller and must be reset to 0 before a new move; time/endTime runs
        // from 0 to 1 over endTime seconds.
        time += Time.deltaTime;

        if (time < endTime)
        {
            Camera.main.transform.position = Vector3.Lerp(startPos, endPos, time / endTime);
            Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(lookAtStartPos, lookAtEndPos, time / endTime);
        }
        else
        {
            Camera.main.transform.position = endPos;
            Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
            Lab3D.isMouseCtrlButton = false;
            if (endFun != null)
            {
                endFun();
            }
        }
    }


    //  限定物体移动速度并在某一时刻回调
    public static void GoMove(Transform tra, Vector3 endPos, MoveEnd endFun = null, float moveSpeed = 5)
    {
        Vector3 distance = tra.position - endPos;
        // Snapping within 0.005 lets the asymptotic Lerp below terminate.
        if (distance.magnitude <= 0.005f)
        {
            tra.position = endPos;

            if (endFun != null)
            {
                endFun();
            }
            return;
        }

        tra.position = Vector3.Lerp(tra.position, endPos, moveSpeed * Time.deltaTime);
    }

    //移动一个物体从Start到End速度bian
    public static void GoMove(Transform tra, Vector3 startPos, Vector3 endPos, float time, MoveEnd endFun = null)
    {
        // Speed is the start-to-end distance divided by time, e.g. 10 units over 2 s gives 5
        // units/s; MoveTowards never overshoots, so the exact equality check is reached.
        tra.position = Vector3.MoveTowards(tra.position, endPos, Time.deltaTime * (startPos - endPos).magnitude / time);

        if (tra.position == endPos)
        {
            if (endFun != null)
            {
                endFun();
            }
        }
    }

    //移动一个物体从Start到End速度bian
    public static void GoMove(Transform tra, Vector3 startPos, Vector3[] endPos, float[] time, ref int stepNum, MoveEnd endFun = null)
    {
        // stepNum indexes the current leg; leg 0 runs from startPos, later legs run from the
        // previous end point, each lasting time[stepNum] seconds.
        if (stepNum < endPos.Length)
        {
            if (stepNum == 0)
            {
                tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (startPos - endPos[stepNum]).magnitude / time[stepNum]);

                if (tra.position == endPos[stepNum])
                {
                    stepNum++;
                }
            }
            else
            {
                tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (endPos[stepNum - 1] - endPos[stepNum]).magnitude / time[stepNum]);
                if (tra.position == endPos[stepNum])
                {
                    stepNum++;
                }
            }
        }

        // The callback fires whenever the object is on the final point, including every call after
        // completion.
        if (tra.position == endPos[endPos.Length - 1])
        {
            if (endFun != null)
            {
                endFun();
            }
        }
    }

    //移动一个物体从Start到End速度bian
    public static void GoMove(Transform tra, Vector3 startPos, Vector3 midPos, Vector3 endPos, MoveEnd endFun = null, float moveSpeed = 1)
    {
        if (tra.position == startPos)
        {
            t = 0f;
        }

        // Clamping t at 1 puts the position exactly on endPos, so the callback branch is reached;
        // moveSpeed 1 traverses the curve in about one second.
        if (t < 0f)
        {
            t = 0f;
        }
        else if (t >= 1f)
        {
            t = 1f;
        }
        else
        {
            t += Time.deltaTime * moveSpeed;
        }

        if (tra.position != endPos)
        {
            tra.position = CalculateCubicBezierPoint(t, startPos, midPos, endPos);
        }
        else
        {
            if (endFun != null)
            {
                endFun();
            }
        }
    }
    /// <summary>
    /// Evaluates (1-t)^2*p0 + 2(1-t)t*p1 + t^2*p2, e.g. t=0.5 with p0 (0,0,0), p1 (0,2,0), p2
    /// (2,0,0) gives (0.5,1,0).
    /// </summary>
    private static Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u;
        float uu;
        float tt;
        Vector3 p;

        u = 1 - t;
        uu = u * u;
        tt = t * t;

        p = uu * p0;
        p += 2 * u * t * p1;
        p += tt * p2;
        return p;
    }

    /// <summary>
    /// 子物体通过修改静态欧拉角过渡到指定的欧拉角
    /// </summary>
    public static void ChildLocalRotate(Transform tra, Vector3 startlocalEuler, Vector3 targetlocalEuler, float targetTime, MoveEnd endFun = null)
    {
        // Angular speed is the start-to-target angle divided by targetTime, so the turn takes
        // about targetTime seconds.
        tra.localRotation = Quaternion.RotateTowards(tra.localRotation, Quaternion.Euler(targetlocalEuler), Time.deltaTime * Quaternion.Angle(Quaternion.Euler(startlocalEuler), Quaternion.Euler(targetlocalEuler)) / targetTime);

        Vector3 distance = targetlocalEuler - tra.localEulerAngles;
        // Once within 0.1 in Euler components, the rotation is snapped to the exact target before
        // the callback.
        if (distance.magnitude < 0.1f)
        {
            tra.localEulerAngles = targetlocalEuler;
            if (endFun != null)
            {
                endFun();
            }
        }
    }

}
