/*
 * Draws a coil spring as a helix in the LineRenderer on gmeSpring, using the radius in
 * floatDates[0], the pitch in floatDates[1], the wire width in floatDates[2] and the rest length
 * in dNewtonDatas[1], each divided by NewtonCommon.dScale. Refresh rebuilds the vertices, width,
 * collider size and colours only while isNeedRefresh is set. On every call it re-aims the spring
 * and stretches it along local z to span its current anchor points. iType 1 runs from this
 * transform to a point on labObjOther1, and iType 2 runs between points on labObjOther1 and
 * labObjOther2.
 */
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
    public void Refresh()
    {
        // The baked vertex positions and widths depend on dScale, so any change in scale forces a
        // full rebuild.
        if (oldScale != NewtonCommon.dScale)
        {
            isNeedRefresh = true;
            oldScale = NewtonCommon.dScale;
        }

        if (iType == 1)
        {
            Vector3 startPoint = Vector3.zero;

            if (labObjOther1 != null)
            {
                // dNewtonVector[0] is an attachment point in labObjOther1's local space. It is
                // scaled down and then converted to world space. Without a partner, startPoint
                // stays at the world origin and is only used for range.
                startPoint = labObjOther1.gmeObj.transform.TransformPoint(new Vector3(labObj.dNewtonVector[0].x / (float)NewtonCommon.dScale, labObj.dNewtonVector[0].y / (float)NewtonCommon.dScale, labObj.dNewtonVector[0].z / (float)NewtonCommon.dScale));
            }

            float range = Vector3.Distance(transform.position, startPoint);

            float rotSpeed = 15;
            //半径
            float radius = (float)labObj.floatDates[0] / (float)NewtonCommon.dScale;

            if (isNeedRefresh)
            {
                isNeedRefresh = false;

                //旋转角速度
                float angleSpeed = Mathf.Deg2Rad * rotSpeed;
                // Each vertex turns 15 degrees, giving 24 vertices per turn, so each vertex
                // advances pitch/24. For example, a pitch of 24 and a length of 120 give
                // angleLength 1, 120 segments, 121 vertices and 5 turns.
                float angleLength = (float)labObj.floatDates[1] * rotSpeed / 360;

                gmeSpring.transform.localScale = new Vector3(1, 1, 1);

                //生成点
                LineRenderer line = gmeSpring.GetComponent<LineRenderer>();
                line.SetWidth((float)labObj.floatDates[2] / (float)NewtonCommon.dScale, (float)labObj.floatDates[2] / (float)NewtonCommon.dScale);

                // The cast truncates, so the coil ends at the last whole step that fits within the
                // rest length.
                int lineCounts = (int)(labObj.dNewtonDatas[1] / angleLength);
                line.SetVertexCount(lineCounts + 1);

                float spinOff = 0;
                float off = 0;

                // Vertex 0 sits at the pivot and the helix runs along local +z. Vertex i+1 is at z
                // = i*angleLength/dScale, starting at (0, radius).
                line.SetPosition(0, new Vector3(0, 0, 0));
                for (int i = 0; i < lineCounts; i++)
                {
                    float x = radius * Mathf.Sin(spinOff);
                    float y = radius * Mathf.Cos(spinOff);
                    float z = off;

                    line.SetPosition(i + 1, new Vector3(x, y, z / (float)NewtonCommon.dScale));

                    spinOff += angleSpeed;
                    off += angleLength;
                }

                if (labObjOther1 == null)
                {
                    // With no partner, local z is turned to world down so the spring hangs. The
                    // collider is centred half the rest length below the pivot.
                    gmeSpring.transform.LookAt(transform.position + new Vector3(0, -1f, 0), Vector3.forward);

                    //碰撞检测
                    gmeCollider.transform.localScale = new Vector3(radius * 2, radius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);
                    gmeCollider.transform.position = transform.position + new Vector3(0, -1 * (float)labObj.dNewtonDatas[1] * 0.5f / (float)NewtonCommon.dScale, 0);
                }
                else
                {
                    //碰撞检测
                    gmeCollider.transform.localScale = new Vector3(radius * 2, radius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);
                }

                // Colours are set only during a rebuild, so a colour change shows only once
                // isNeedRefresh is set.
                gmeSpring.GetComponent<LineRenderer>().material.color = labObj.colObject;
                gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
            }

            if (labObjOther1 != null)
            {
                gmeSpring.transform.LookAt(startPoint, Vector3.forward);

                if (labObj.dNewtonDatas[1] > 0)
                {
                    // The z scale is the actual distance divided by the rest length in world
                    // units. For example, a length of 120 at dScale 100 is 1.2 units, and a range
                    // of 1.8 gives a scale of 1.5. A length of zero is skipped.
                    gmeSpring.transform.localScale = new Vector3(1, 1, range / (float)labObj.dNewtonDatas[1] * (float)NewtonCommon.dScale);
                }

                // The collider follows the midpoint between the two ends.
                gmeCollider.transform.position = (transform.position + startPoint) * 0.5f;
            }
        }
        else if (iType == 2)
        {
            Vector3 startPoint;
            Vector3 endPoint;

            // The start point comes from labObjOther1 if present, otherwise from labObjOther2's
            // attachment point, otherwise from this transform.
            if (labObjOther1 != null)
            {
                startPoint = labObjOther1.gmeObj.transform.TransformPoint(new Vector3(labObj.dNewtonVector[0].x / (float)NewtonCommon.dScale, labObj.dNewtonVector[0].y / (float)NewtonCommon.dScale, labObj.dNewtonVector[0].z / (float)NewtonCommon.dScale));
            }
            else if (labObjOther2 != null)
            {
                startPoint = labObjOther2.gmeObj.transform.TransformPoint(new Vector3(labObj.dNewtonVector[1].x / (float)NewtonCommon.dScale, labObj.dNewtonVector[1].y / (float)NewtonCommon.dScale, labObj.dNewtonVector[1].z / (float)NewtonCommon.dScale));
            }
            else
            {
                startPoint = transform.position;
            }

            if (labObjOther1 != null && labObjOther2 != null)
            {
                endPoint = labObjOther2.gmeObj.transform.TransformPoint(new Vector3(labObj.dNewtonVector[1].x / (float)NewtonCommon.dScale, labObj.dNewtonVector[1].y / (float)NewtonCommon.dScale, labObj.dNewtonVector[1].z / (float)NewtonCommon.dScale));
            }
            else
            {
                // Without both partners, the end hangs straight below the start by the rest
                // length, so range equals the rest length.
                endPoint = startPoint + new Vector3(0, -1 * (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale, 0);
            }

            float range = Vector3.Distance(startPoint, endPoint);

            float rotSpeed = 15;
            //半径
            float radius = (float)labObj.floatDates[0] / (float)NewtonCommon.dScale;

            if (isNeedRefresh)
            {
                isNeedRefresh = false;

                //旋转角速度
                float angleSpeed = Mathf.Deg2Rad * rotSpeed;
                float angleLength = (float)labObj.floatDates[1] * rotSpeed / 360;

                gmeSpring.transform.localScale = new Vector3(1, 1, 1);

                //生成点
                LineRenderer line = gmeSpring.GetComponent<LineRenderer>();
                line.SetWidth((float)labObj.floatDates[2] / (float)NewtonCommon.dScale, (float)labObj.floatDates[2] / (float)NewtonCommon.dScale);

                int lineCounts = (int)(labObj.dNewtonDatas[1] / angleLength);
                line.SetVertexCount(lineCounts + 1);

                float spinOff = 0;
                float off = 0;

                // The iType 2 coil is centred on its pivot, running from -length/2 to +length/2
                // along local z, so it can sit at the midpoint of its ends.
                line.SetPosition(0, new Vector3(0, 0, -1 * (float)labObj.dNewtonDatas[1] * 0.5f / (float)NewtonCommon.dScale));
                for (int i = 0; i < lineCounts; i++)
                {
                    float x = radius * Mathf.Sin(spinOff);
                    float y = radius * Mathf.Cos(spinOff);
                    float z = off;

                    line.SetPosition(i + 1, new Vector3(x, y, (z - (float)labObj.dNewtonDatas[1] * 0.5f) / (float)NewtonCommon.dScale));

                    spinOff += angleSpeed;
                    off += angleLength;
                }

                // The first orientation points down from the start. The two-partner block below
                // overrides it whenever both ends exist.
                gmeSpring.transform.LookAt(startPoint + new Vector3(0, -1f, 0), Vector3.forward);

                //碰撞检测
                gmeCollider.transform.localScale = new Vector3(radius * 2, radius * 2, (float)labObj.dNewtonDatas[1] / (float)NewtonCommon.dScale);

                gmeSpring.GetComponent<LineRenderer>().material.color = labObj.colObject;
            }

            if (labObjOther1 != null && labObjOther2 != null)
            {
                gmeSpring.transform.LookAt(endPoint, Vector3.forward);

                // This uses the same stretch rule as iType 1, mapping the rest length onto the
                // distance between the ends.
                gmeSpring.transform.localScale = new Vector3(1, 1, range / (float)labObj.dNewtonDatas[1] * (float)NewtonCommon.dScale);

                gmeCollider.transform.position = (startPoint + endPoint) / 2;
            }
        }
    }

    private void Compute_Ep()
    {
        if(iType == 1)
        {

        }
        else if(iType == 2)
        {

        }
    }
}
