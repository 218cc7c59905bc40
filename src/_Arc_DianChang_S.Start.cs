/*
 * Sets up the arc object when the scene starts. It first runs the object's own preparation, stop
 * handling and redraw routines. It then captures the starting scale and visibility, and registers
 * the object's values as named string entries in the shared LabProgram.BLs list. Finally, it turns
 * the arc's edge line renderers on or off to match visibility.
 */
using UnityEngine;
public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once before the first frame update. Every step reads labObj, so labObj must
    /// already be assigned at that point.
    /// </summary>
    void Start()
    {

        // These four calls run in the written order, before any scale, visibility or value is read
        // below.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();

        Refresh();
        ReFreshArrow();

        // Both fields hold the negated current scale. They therefore match the real scale only
        // when every component is zero. For example, a scale of (1,2,1) is stored as (-1,-2,-1).
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        // Captures the visibility as it stands at start, for later comparison.
        bOldVisible = labObj.isVisible;

        // Each entry is named by concatenating labObj.showName with a suffix. For example, a
        // showName of "A1" gives "A1NV.x". Each entry's strValue starts equal to its strInitValue.
        LabProgram.BL BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "NV.x";
        BLTemp.strNote = "物件的矢量速度-X";
        // Only the first element of dNewtonVector is read, so the array needs at least one element
        // or this line throws. ToString uses the current culture, so the decimal separator depends
        // on the machine's locale.
        BLTemp.strInitValue = labObj.dNewtonVector[0].x.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        // Entries are added to the list in the order written here, with no check for an existing
        // entry of the same name.
        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "NV.y";
        BLTemp.strNote = "物件的矢量速度-Y";
        BLTemp.strInitValue = labObj.dNewtonVector[0].y.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);


        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "NV.z";
        BLTemp.strNote = "物件的矢量速度-Z";
        BLTemp.strInitValue = labObj.dNewtonVector[0].z.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);


        // The position and angle entries use the "textbox" type. The velocity entries above and
        // the size entries below use an empty type.
        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "x";
        BLTemp.strNote = "物件的位置-米.X坐标";
        BLTemp.strInitValue = labObj.x.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "y";
        BLTemp.strNote = "物件的位置-米.Y坐标";
        BLTemp.strInitValue = labObj.y.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "z";
        BLTemp.strNote = "物件的位置-米.Z坐标";
        BLTemp.strInitValue = labObj.z.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "rx";
        BLTemp.strNote = "物件的角度-度.RX";
        BLTemp.strInitValue = labObj.rx.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "ry";
        BLTemp.strNote = "物件的角度-度.rY";
        BLTemp.strInitValue = labObj.ry.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "textbox";
        BLTemp.name = labObj.showName + "rz";
        BLTemp.strNote = "物件的角度-度.rZ";
        BLTemp.strInitValue = labObj.rz.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        // These four entries record the arc's length, radius, width and left and right degree
        // values as text.
        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "周-L";
        BLTemp.strNote = "物件的物理运行参量周长Length";
        BLTemp.strInitValue = labObj.dLength.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "半径.r";
        BLTemp.strNote = "物件的物理运行参量R";
        BLTemp.strInitValue = labObj.dR.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "W";
        BLTemp.strNote = "物件的物理运行参量宽Width";
        BLTemp.strInitValue = labObj.dWidth.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "半度.Deg";
        BLTemp.strNote = "物件的物理运行参量Deg";
        BLTemp.strInitValue = labObj.dLeftDeg.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);


        BLTemp = new LabProgram.BL();
        BLTemp.strType = "";
        BLTemp.name = labObj.showName + "右半度.Deg";
        BLTemp.strNote = "物件的物理运行参量Deg";
        BLTemp.strInitValue = labObj.dRightDeg.ToString();
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        // The two "listbox" entries store booleans as text rather than as true or false.
        BLTemp = new LabProgram.BL();
        BLTemp.strType = "listbox";
        BLTemp.name = labObj.showName + "启用";
        BLTemp.strNote = "物件是否启用";
        // isEnable maps to "是" when true and "否" when false.
        if (labObj.isEnable)
        {
            BLTemp.strInitValue = "是";
        }
        else
        {
            BLTemp.strInitValue = "否";
        }
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        // isVisible maps to "开" when true and "关" when false. It is the same flag that drives the
        // renderers below.
        BLTemp = new LabProgram.BL();
        BLTemp.strType = "listbox";
        BLTemp.name = labObj.showName + "展示";
        BLTemp.strNote = "什么时候展示此物件";
        if (labObj.isVisible)
        {
            BLTemp.strInitValue = "开";
        }
        else
        {
            BLTemp.strInitValue = "关";
        }
        BLTemp.strValue = BLTemp.strInitValue;

        LabProgram.BLs.Add(BLTemp);

        // All twelve edge renderers (the front and back arcs for both radii, the start and end
        // edges, and the Z edges) are set to the same state. As a result, a hidden object shows
        // none of its outline.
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
}
