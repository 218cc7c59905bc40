/*
 * Switches the main camera between a perspective view and an orthographic, front-facing view that
 * keeps the world origin at the same screen pixel and scale, recording the switch state in
 * Lab3D.labScene. SetTo3DCoordinate relies on the screen position and fSize saved by
 * SetTo2DCoordinate. The remaining methods set the shared transform control mode string or only
 * write a log entry.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class RunNewton_S : MonoBehaviour {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTo2DCoordinate()
    {
        if (Camera.main.orthographic)
        {
            return;
        }
        // The origin's screen depth in screenPosition.z is what SetTo3DCoordinate later uses to
        // restore the camera distance.
        Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Lab3D.labScene.rotation = Camera.main.transform.rotation;
        Lab3D.labScene.sType = "坐标2D";

        // Screen pixels per world unit are taken as the longest on-screen length of the three unit
        // axes from the origin, e.g. 50, 40 and 30 pixels give 50.
        float fDistance2World = 0;
        Vector2 v2Position1 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Vector2 v2Position2 = Camera.main.WorldToScreenPoint(new Vector3(1, 0, 0));
        if (Vector2.Distance(v2Position1, v2Position2) > fDistance2World)
        {
            fDistance2World = (Vector2.Distance(v2Position1, v2Position2));
        }
        v2Position2 = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0));
        if (Vector2.Distance(v2Position1, v2Position2) > fDistance2World)
        {
            fDistance2World = (Vector2.Distance(v2Position1, v2Position2));
        }
        v2Position2 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 1));
        if (Vector2.Distance(v2Position1, v2Position2) > fDistance2World)
        {
            fDistance2World = (Vector2.Distance(v2Position1, v2Position2));
        }

        Camera.main.orthographic = true;
        // Half the screen height in world units, e.g. 1000 pixels at 50 pixels per unit gives 10.
        Camera.main.orthographicSize = (float)Screen.height / 2 / fDistance2World;
        Lab3D.labScene.fSize = Camera.main.orthographicSize;
        // Offsets the camera so the origin stays where it was on screen, e.g. origin at x 300 on a
        // 1000-wide screen at 50 px/unit puts the camera at x (500-300)/50 = 4.
        Camera.main.transform.position = new Vector3(
                                       ((float)Screen.width / 2 - v2Position1.x) / fDistance2World,
                                       ((float)Screen.height / 2 - v2Position1.y) / fDistance2World,
                                       -100);
        Camera.main.transform.rotation = Quaternion.identity;
        Debug.Log("");
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTo3DCoordinate()
    {
        if (!Camera.main.orthographic)
        {
            return;
        }
        Lab3D.labScene.sType = "坐标3D";
        Vector3 v3Position2 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        // Comparing the current orthographic size with the saved fSize scales the restored depth,
        // e.g. saved depth 20, fSize 10, size now 5 gives camera z -10.
        float fDistance2World = (Camera.main.orthographicSize);
        Camera.main.orthographic = false;
        v3Position2 = Camera.main.ScreenToWorldPoint(new Vector3(v3Position2.x, v3Position2.y, 0f));
        Camera.main.transform.position = new Vector3(
            v3Position2.x,
            v3Position2.y,
            -Lab3D.labScene.screenPosition.z * (fDistance2World/Lab3D.labScene.fSize));
        // Faces straight along +z and stores that target in lookAtPositionNow1.
        Vector3 v3lookAtPos = Camera.main.transform.position + new Vector3(0, 0, 10);
        Camera.main.transform.LookAt(v3lookAtPos);
        Lab3D.labScene.lookAtPositionNow1 = v3lookAtPos;
        Debug.Log("SetTo3DCoordinate2");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToMove()
    {
        Debug.Log("");
        // The tool mode methods share this one string, so the latest call decides the mode.
        Lab3D.strTransFormControlType = "Move";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToRotate()
    {
        Debug.Log("");
        Lab3D.strTransFormControlType = "Rotate";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetToHand()
    {
        Debug.Log("");
        Lab3D.strTransFormControlType = "Hand";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Undo()
    {
        Debug.Log("");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Redo()
    {
        Debug.Log( "");
    }
}
