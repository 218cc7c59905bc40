/*
 * Sets up a lab object's component in Unity's Start callback and keeps it in step with the program
 * each frame in Update. Start prepares the object's data and draws it once. It records the current
 * visibility and a negated copy of the body's scale, then appends sixteen name/value entries
 * describing labObj to the shared LabProgram.BLs list. Update lets only the selected object
 * process its data according to the global state Lab3D.iPlayStation, re-prepares data while that
 * state is 0, refreshes the entries and mirrors isVisible onto twelve edge line renderers. Refresh
 * and ReFreshArrow run again only when visibility, the body's local scale or NewtonCommon.dScale
 * differs from the values stored after the last redraw.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// The preparation and drawing calls run before any entry is built, so every entry's initial
    /// value is read from labObj after those four calls have finished.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void Start()
    {
        LabProgram.BL Line_LB_Start;
        Vector3 v;

        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        Refresh();
        ReFreshArrow();

        // Storing the negated scale makes VecOldScale differ from the current scale, so the change
        // check in Update fires on the first frame and redraws again; for a scale of (1, 2, 1) the
        // stored value is (-1, -2, -1). A zero scale negates to itself and does not force that
        // first redraw.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        // oldNewtonScale is not set here, so the first-frame comparison against
        // NewtonCommon.dScale uses whatever value that field already holds.
        bOldVisible = labObj.isVisible;

        // Each block below builds one entry: the name is labObj.showName plus a fixed suffix,
        // strType is empty, strNote is a fixed text, and strValue starts equal to strInitValue.
        // Sixteen entries are appended to the static list in this order, and nothing here removes
        // them, so each component that starts adds its own sixteen.
        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26020));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26030);
        // The first three entries take the x, y and z of the element at index 0 of
        // labObj.dNewtonVector, read fresh into v for each entry.
        v = labObj.dNewtonVector[0];
        Line_LB_Start.strInitValue = v.x.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26048));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26058);
        v = labObj.dNewtonVector[0];
        Line_LB_Start.strInitValue = v.y.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26076));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26086);
        v = labObj.dNewtonVector[0];
        Line_LB_Start.strInitValue = v.z.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26112);
        // Next come labObj.x, y and z, then rx, ry and rz, each turned into text with ToString()
        // and no format.
        Line_LB_Start.strInitValue = labObj.x.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26134);
        Line_LB_Start.strInitValue = labObj.y.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26156);
        Line_LB_Start.strInitValue = labObj.z.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26170));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26186);
        Line_LB_Start.strInitValue = labObj.rx.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26202));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26218);
        Line_LB_Start.strInitValue = labObj.ry.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26234));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26250);
        Line_LB_Start.strInitValue = labObj.rz.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26266));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26274);
        // Then dLength, dR, dWidth, dLeftDeg and dRightDeg, in that order, again as plain
        // ToString() text.
        Line_LB_Start.strInitValue = labObj.dLength.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26282));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26290);
        Line_LB_Start.strInitValue = labObj.dR.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26298));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26314);
        Line_LB_Start.strInitValue = labObj.dWidth.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26326));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26350);
        Line_LB_Start.strInitValue = labObj.dLeftDeg.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26362));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26382);
        Line_LB_Start.strInitValue = labObj.dRightDeg.ToString();
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
        // Booleans are not written with ToString(): true and false each map to one of two fixed
        // strings, and isVisible below uses the same pair.
        if (labObj.isEnable)
        {
            Line_LB_Start.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
        }
        else
        {
            Line_LB_Start.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
        }
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        Line_LB_Start = new LabProgram.BL();
        Line_LB_Start.name = labObj.showName + (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422));
        Line_LB_Start.strType = string.Empty;
        Line_LB_Start.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
        if (labObj.isVisible)
        {
            Line_LB_Start.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
        }
        else
        {
            Line_LB_Start.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
        }
        Line_LB_Start.strValue = Line_LB_Start.strInitValue;
        LabProgram.BLs.Add(Line_LB_Start);

        // Shows or hides all twelve edge renderers together to match isVisible, so they agree with
        // it before the first Update.
        if (labObj.isVisible)
        {
            lineRenderEdgeArc_Front_R.enabled = true;
            lineRenderEdgeArc_Back_R.enabled = true;

            lineRenderEdgeArc_Front_r.enabled = true;
            lineRenderEdgeArc_Back_r.enabled = true;

            lineRenderEdgeStartXY_Front.enabled = true;
            lineRenderEdgeStartXY_Back.enabled = true;

            lineRenderEdgeEndXY_Front.enabled = true;
            lineRenderEdgeEndXY_Back.enabled = true;

            lineRenderEdgeStartZ_R.enabled = true;
            lineRenderEdgeStartZ_r.enabled = true;

            lineRenderEdgeEndZ_R.enabled = true;
            lineRenderEdgeEndZ_r.enabled = true;
        }
        else
        {
            lineRenderEdgeArc_Front_R.enabled = false;
            lineRenderEdgeArc_Back_R.enabled = false;

            lineRenderEdgeArc_Front_r.enabled = false;
            lineRenderEdgeArc_Back_r.enabled = false;

            lineRenderEdgeStartXY_Front.enabled = false;
            lineRenderEdgeStartXY_Back.enabled = false;

            lineRenderEdgeEndXY_Front.enabled = false;
            lineRenderEdgeEndXY_Back.enabled = false;

            lineRenderEdgeStartZ_R.enabled = false;
            lineRenderEdgeStartZ_r.enabled = false;

            lineRenderEdgeEndZ_R.enabled = false;
            lineRenderEdgeEndZ_r.enabled = false;
        }
    }

    /// <summary>
    /// Runs every frame. It processes data only for the selected object, refreshes the registered
    /// entries and renderer visibility for every object, and redraws only on a detected change.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Only the object whose GameObject name equals Lab3D.lastSelectedGmeObjName processes its
        // data, and if two objects share that name, both do. State 0 takes the stopped path, 1 and
        // 2 share the running/paused path, and any other value skips both.
        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // This runs for every object, selected or not, on each frame while the state is 0, after
        // the selected object's stopped-path call above.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Called every frame in every play state, after the data steps above and before the
        // visibility and redraw checks.
        RefreshBL();

        // Reapplied every frame, so a change to isVisible reaches the twelve renderers on that
        // same frame, independent of the redraw check below.
        if (labObj.isVisible)
        {
            lineRenderEdgeArc_Front_R.enabled = true;
            lineRenderEdgeArc_Back_R.enabled = true;

            lineRenderEdgeArc_Front_r.enabled = true;
            lineRenderEdgeArc_Back_r.enabled = true;

            lineRenderEdgeStartXY_Front.enabled = true;
            lineRenderEdgeStartXY_Back.enabled = true;

            lineRenderEdgeEndXY_Front.enabled = true;
            lineRenderEdgeEndXY_Back.enabled = true;

            lineRenderEdgeStartZ_R.enabled = true;
            lineRenderEdgeStartZ_r.enabled = true;

            lineRenderEdgeEndZ_R.enabled = true;
            lineRenderEdgeEndZ_r.enabled = true;
        }
        else
        {
            lineRenderEdgeArc_Front_R.enabled = false;
            lineRenderEdgeArc_Back_R.enabled = false;

            lineRenderEdgeArc_Front_r.enabled = false;
            lineRenderEdgeArc_Back_r.enabled = false;

            lineRenderEdgeStartXY_Front.enabled = false;
            lineRenderEdgeStartXY_Back.enabled = false;

            lineRenderEdgeEndXY_Front.enabled = false;
            lineRenderEdgeEndXY_Back.enabled = false;

            lineRenderEdgeStartZ_R.enabled = false;
            lineRenderEdgeStartZ_r.enabled = false;

            lineRenderEdgeEndZ_R.enabled = false;
            lineRenderEdgeEndZ_r.enabled = false;
        }

        // Any one of the three changes triggers a redraw. Vector3 != uses Unity's approximate
        // comparison, so scale changes small enough to count as equal do not trigger one.
        if (bOldVisible != labObj.isVisible
            || VecOldScale != gmeBody.transform.localScale
            || oldNewtonScale != NewtonCommon.dScale)
        {
            // During Refresh and ReFreshArrow the stored scale fields hold the negated current
            // scale, so any code in those calls that reads them sees that value rather than the
            // new scale.
            VecOldScale = -gmeBody.transform.localScale;
            _VecOldScale = -gmeBody.transform.localScale;

            Refresh();
            ReFreshArrow();

            // Records the values just drawn, so later frames skip the redraw until visibility, the
            // body's scale or NewtonCommon.dScale changes again.
            bOldVisible = labObj.isVisible;
            VecOldScale = gmeBody.transform.localScale;
            _VecOldScale = gmeBody.transform.localScale;
            oldNewtonScale = NewtonCommon.dScale;
        }
    }
}
