/*
 * Keeps the data in labObj in step with this GameObject's transform, in two modes.
 * DealObjDatasInUpdate_Stop fills the starting fields (x0..z0, rx0..rz0) and resolves the bodies
 * named in labObj.strDates. DealObjDatasInUpdate_RuningAndPause fills the current fields (x..z,
 * rx..rz) using the references the stop path left in labObjOther1 and labObjOther2. Positions in
 * labObj are scene positions multiplied by NewtonCommon.dScale, and rotations are Euler angles
 * copied unscaled. With iType 2 and at least one linked body, the position is computed from the
 * body's transform and then written back to this transform.
 */
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
    /// <summary>
    /// 按停止键，先处理数据。
    /// </summary>
    public void DealObjDatasInUpdate_Stop()
    {
        Vector3 posTemp01;
        Vector3 posTemp11;

        // A spring loaded from a file has only the names of its bodies in strDates: look them up.
        if (this.labObjOther1 == null) this.labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
        // Only iType 2 uses a second body, taken from strDates[1]. Each lookup repeats on every
        // call while its reference stays null.
        if (iType == 2 && this.labObjOther2 == null) this.labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;

        if (iType == 1)
        {
            // A reference is dropped when it is missing or when its GameObject has been destroyed,
            // which Unity's bool test on gmeObj reports as false. The stored name is then cleared.
            if (this.labObjOther1 == null)
            {
                labObj.strDates[0] = "";
            }
            else if (!this.labObjOther1.gmeObj)
            {
                this.labObjOther1 = null;
                labObj.strDates[0] = "";
            }

            // Comparing against the name kept from the previous call sets isNeedRefresh once per
            // change, including a name cleared just above. This method only ever sets the flag and
            // never resets it.
            if (stringOld0 != labObj.strDates[0])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];

            // With iType 1 the pose always comes from the transform, whatever body is linked. For
            // example, if dScale were 100, a transform x of 1.5 would store x0 = 150.
            labObj.x0 = transform.position.x * NewtonCommon.dScale;
            labObj.y0 = transform.position.y * NewtonCommon.dScale;
            labObj.z0 = transform.position.z * NewtonCommon.dScale;

            // Unity reports eulerAngles in degrees, in the 0 to 360 range, and they are stored
            // without scaling.
            labObj.rx0 = base.gameObject.transform.eulerAngles.x;
            labObj.ry0 = base.gameObject.transform.eulerAngles.y;
            labObj.rz0 = base.gameObject.transform.eulerAngles.z;
        }
        else if (iType == 2)
        {
            if (this.labObjOther1 == null)
            {
                labObj.strDates[0] = "";
            }
            else if (!this.labObjOther1.gmeObj)
            {
                this.labObjOther1 = null;
                labObj.strDates[0] = "";
            }

            if (this.labObjOther2 == null)
            {
                labObj.strDates[1] = "";
            }
            else if (!this.labObjOther2.gmeObj)
            {
                this.labObjOther2 = null;
                labObj.strDates[1] = "";
            }

            if (stringOld0 != labObj.strDates[0])
            {
                isNeedRefresh = true;
            }

            if (stringOld1 != labObj.strDates[1])
            {
                isNeedRefresh = true;
            }

            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];

            // There are four cases, depending on which links survived: none, only the first, only
            // the second, or both.
            if (labObjOther1 == null && labObjOther2 == null)
            {
                labObj.x0 = transform.position.x * NewtonCommon.dScale;
                labObj.y0 = transform.position.y * NewtonCommon.dScale;
                labObj.z0 = transform.position.z * NewtonCommon.dScale;

                labObj.rx0 = base.gameObject.transform.eulerAngles.x;
                labObj.ry0 = base.gameObject.transform.eulerAngles.y;
                labObj.rz0 = base.gameObject.transform.eulerAngles.z;
            }
            else if (labObjOther1 != null && labObjOther2 == null)
            {
                // dNewtonVector0[0] is an offset in scaled units that TransformPoint treats as
                // local to the first body. Dividing by dScale turns it into scene units before it
                // is mapped into world space.
                posTemp11 = this.labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector0[0].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[0].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[0].z / NewtonCommon.dScale)));

                this.labObj.x0 = posTemp11.x * NewtonCommon.dScale;
                // With a single linked body, the stored y sits one scene unit below the attach
                // point. The two-body midpoint has no such offset.
                this.labObj.y0 = (double)(posTemp11.y - 1f) * NewtonCommon.dScale;
                this.labObj.z0 = posTemp11.z * NewtonCommon.dScale;

                // Scaling back down moves this object onto the computed point, so it follows the
                // body's current pose.
                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }
            else if (labObjOther1 == null)
            {
                // This mirrors the branch above, using the second body and dNewtonVector0[1].
                posTemp01 = this.labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector0[1].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[1].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[1].z / NewtonCommon.dScale)));

                this.labObj.x0 = posTemp01.x * NewtonCommon.dScale;
                this.labObj.y0 = (double)(posTemp01.y - 1f) * NewtonCommon.dScale;
                this.labObj.z0 = posTemp01.z * NewtonCommon.dScale;

                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }
            else
            {
                posTemp11 = this.labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector0[0].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[0].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[0].z / NewtonCommon.dScale)));
                posTemp01 = this.labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector0[1].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[1].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector0[1].z / NewtonCommon.dScale)));

                // When both ends are linked, the stored position is the midpoint of the two attach
                // points. For example, world x values of 2 and 4 give (2 + 4) * dScale * 0.5,
                // which is 3 * dScale.
                this.labObj.x0 = (posTemp11.x + (double)posTemp01.x) * NewtonCommon.dScale * 0.5;
                this.labObj.y0 = (posTemp11.y + (double)posTemp01.y) * NewtonCommon.dScale * 0.5;
                this.labObj.z0 = (posTemp11.z + (double)posTemp01.z) * NewtonCommon.dScale * 0.5;

                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }

            // This resets the first two working values in dNewtonDatas to their starting copies in
            // dNewtonDatas0. Only iType 2 does this.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

            labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        }
    }
    /// <summary>
    /// 按运行或暂停，先处理数据。
    /// </summary>
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        Vector3 posTemp01;
        Vector3 posTemp11;

        // Unlike the stop path, no names are looked up and no links are checked. The code relies
        // on the references as the stop path left them and writes x..z and rx..rz instead of the
        // starting fields.
        if (iType == 1)
        {
            labObj.x = transform.position.x * NewtonCommon.dScale;
            labObj.y = transform.position.y * NewtonCommon.dScale;
            labObj.z = transform.position.z * NewtonCommon.dScale;

            labObj.rx = base.gameObject.transform.eulerAngles.x;
            labObj.ry = base.gameObject.transform.eulerAngles.y;
            labObj.rz = base.gameObject.transform.eulerAngles.z;
        }
        else if (iType == 2)
        {
            if (labObjOther1 == null && labObjOther2 == null)
            {
                labObj.x = transform.position.x * NewtonCommon.dScale;
                labObj.y = transform.position.y * NewtonCommon.dScale;
                labObj.z = transform.position.z * NewtonCommon.dScale;

                labObj.rx = base.gameObject.transform.eulerAngles.x;
                labObj.ry = base.gameObject.transform.eulerAngles.y;
                labObj.rz = base.gameObject.transform.eulerAngles.z;
            }
            else if (labObjOther1 != null && labObjOther2 == null)
            {
                // This uses the running offsets in dNewtonVector rather than dNewtonVector0, so
                // the attach point tracks any change made to them during the run.
                posTemp11 = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector[0].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[0].z / NewtonCommon.dScale)));

                this.labObj.x = posTemp11.x * NewtonCommon.dScale;
                // The same one-unit drop as in the stop path applies to a single link.
                this.labObj.y = (double)(posTemp11.y - 1f) * NewtonCommon.dScale;
                this.labObj.z = posTemp11.z * NewtonCommon.dScale;

                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
            else if (labObjOther1 == null)
            {
                posTemp01 = this.labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector[1].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[1].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[1].z / NewtonCommon.dScale)));

                this.labObj.x = posTemp01.x * NewtonCommon.dScale;
                this.labObj.y = (double)(posTemp01.y - 1f) * NewtonCommon.dScale;
                this.labObj.z = posTemp01.z * NewtonCommon.dScale;

                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
            else
            {
                posTemp11 = labObjOther1.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector[0].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[0].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[0].z / NewtonCommon.dScale)));
                posTemp01 = this.labObjOther2.gmeObj.transform.TransformPoint(new Vector3((float)(this.labObj.dNewtonVector[1].x / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[1].y / NewtonCommon.dScale), (float)(this.labObj.dNewtonVector[1].z / NewtonCommon.dScale)));

                // Both ends are linked, so the current position is the midpoint of the two world
                // attach points, scaled.
                this.labObj.x = (posTemp11.x + (double)posTemp01.x) * NewtonCommon.dScale * 0.5;
                this.labObj.y = (posTemp11.y + (double)posTemp01.y) * NewtonCommon.dScale * 0.5;
                this.labObj.z = (posTemp11.z + (double)posTemp01.z) * NewtonCommon.dScale * 0.5;

                // The transform is rewritten on each call, so in this mode its position is driven
                // by the linked bodies rather than read from it.
                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
        }
    }
}
