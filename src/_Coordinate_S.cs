/*
 * Draws a 3D coordinate display from the shared settings in NewtonCommon.labCoordinate3D. Awake
 * keeps that settings reference, runs Refresh once and shows or hides a cube from
 * NewtonCommon.iNewState. Refresh clones two line templates into a floor grid and derives the XY
 * and YZ grids by rotating copies of it. It then shows and colours each axis and places numeric
 * labels from -30 to 30, scaled by dScale, along each enabled axis.
 */
using UnityEngine;

public class _Coordinate_S : MonoBehaviour
{
    /// <summary>
    /// Set in Awake before Refresh runs, since Refresh reads its flags throughout.
    /// </summary>
    public LabCoordinate3D labCoordinate3D;

    public GameObject gmeAxisX;
    public GameObject gmeAxisY;
    public GameObject gmeAxisZ;
    /// <summary>
    /// Line templates cloned by Refresh; X lines are stepped along z and Z lines along x.
    /// </summary>
    public GameObject gmeXLine;
    public GameObject gmeZLine;

    /// <summary>
    /// Floor grid; XY and YZ are rotated clones of it and are destroyed and rebuilt on each
    /// Refresh.
    /// </summary>
    public GameObject gmeXZ;
    public GameObject gmeXY;
    public GameObject gmeYZ;
    /// <summary>
    /// Template for axis number labels; needs a TextMesh.
    /// </summary>
    public GameObject gme3DText0;

    public GameObject gmeCube;

    public Material materialXZ;
    public Material materialXY;
    public Material materialYZ;

    private void Awake()
    {
        labCoordinate3D = NewtonCommon.labCoordinate3D;

        //==============================================
        //force update when Game start
        Refresh();

        // A state of 1 hides the cube; any other value shows it.
        if (NewtonCommon.iNewState == 1) gmeCube.SetActive(false);
        else {
            gmeCube.SetActive(true);
        }
    }
    public void Refresh()
    {
        // Activated before cloning so the XY and YZ clones start active; it is hidden again later
        // if XZ is switched off.
        gmeXZ.SetActive(true);

        GameObject gmeTemp;

        // With the loop below, lines are placed at offsets 2..30 and -1..-30, so 0 and 1 get no
        // copies.
        for (int i = 2; i <= 30; i++)
        {
            gmeTemp = Instantiate(gmeXLine, Vector3.zero, Quaternion.identity);
            gmeTemp.transform.SetParent(gmeXLine.transform.parent);
            gmeTemp.transform.localPosition = new Vector3(0, 0, i);
        }
        for (int i = -1; i >= -30; i--)
        {
            gmeTemp = Instantiate(gmeXLine, Vector3.zero, Quaternion.identity);
            gmeTemp.transform.SetParent(gmeXLine.transform.parent);
            gmeTemp.transform.localPosition = new Vector3(0, 0, i);
        }

        for (int i = 2; i <= 30; i++)
        {
            gmeTemp = Instantiate(gmeZLine, Vector3.zero, Quaternion.identity);
            // Z lines share the X template's parent, so both sets sit under one grid.
            gmeTemp.transform.SetParent(gmeXLine.transform.parent);
            gmeTemp.transform.localPosition = new Vector3(i, 0, 0);
        }
        for (int i = -1; i >= -30; i--)
        {
            gmeTemp = Instantiate(gmeZLine, Vector3.zero, Quaternion.identity);
            gmeTemp.transform.SetParent(gmeXLine.transform.parent);
            gmeTemp.transform.localPosition = new Vector3(i, 0, 0);
        }


        //==================================================
        //For XY
        if (gmeXY != null) DestroyImmediate(gmeXY);

        // The previous XY grid was destroyed above, so at most one exists after each Refresh.
        if (labCoordinate3D.isShowGridXY)
        {
            gmeXY = Instantiate(gmeXZ, Vector3.zero, Quaternion.identity);
            gmeXY.name = "GridXY";
            gmeXY.transform.SetParent(gmeXZ.transform.parent);
            // A 90° turn about X stands the XZ grid upright into the XY plane.
            gmeXY.transform.Rotate(90, 0, 0);

            foreach (Transform child in gmeXY.transform)
            {
                // Every grid child must carry a LineRenderer, or GetComponent returns null here.
                child.GetComponent<LineRenderer>().material = materialXY;
            }
        }


        //==================================================
        //For YZ,
        if (gmeYZ != null) DestroyImmediate(gmeYZ);

        if (labCoordinate3D.isShowGridYZ)
        {
            gmeYZ = Instantiate(gmeXZ, Vector3.zero, Quaternion.identity);
            gmeYZ.transform.SetParent(gmeXZ.transform.parent);
            // A 90° turn about Z turns the XZ grid into the YZ plane.
            gmeYZ.transform.Rotate(0, 0, 90);

            foreach (Transform child in gmeYZ.transform)
            {
                child.GetComponent<LineRenderer>().material = materialYZ;
            }
        }


        //==================================================
        //For XZ
        if (!labCoordinate3D.isShowGridXZ)
        {
            // Hidden only after cloning, so XY and YZ still build when XZ is off.
            gmeXZ.SetActive(false);
        }

        //Axis X
        if (labCoordinate3D.isShowAxisX)
        {
            gmeAxisX.SetActive(true);
            // Reading .material gives this renderer its own material instance, so the colour does
            // not spread to shared materials.
            gmeAxisX.GetComponent<LineRenderer>().material.color = NewtonCommon.labCoordinate3D.colX;
        }
        else gmeAxisX.SetActive(false);

        //Axis Y
        if (labCoordinate3D.isShowAxisY)
        {
            gmeAxisY.SetActive(true);
            gmeAxisY.GetComponent<LineRenderer>().material.color = NewtonCommon.labCoordinate3D.colY;
        }
        else gmeAxisY.SetActive(false);

        //Axis Z
        if (labCoordinate3D.isShowAxisZ)
        {
            gmeAxisZ.SetActive(true);
            gmeAxisZ.GetComponent<LineRenderer>().material.color = NewtonCommon.labCoordinate3D.colZ;
        }
        else gmeAxisZ.SetActive(false);


        foreach (Transform child in this.gameObject.transform)
        {
            // Destroy runs at frame end, so removing children while iterating does not break the
            // loop.
            if (child.gameObject.name.StartsWith("_Xtra")) Destroy(child.gameObject);
        }


        //Numbers X
        if (NewtonCommon.labCoordinate3D.isShowNumberX && labCoordinate3D.isShowNumberX)
        {
            // The origin is skipped; e.g. i = 3 with dScale 0.5 prints "1.5", and "0.##" keeps at
            // most two decimals.
            for (int i = -30; i <= 30; i++)
            {
                if (i == 0) continue;

                GameObject gme3DText = Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
                gme3DText.GetComponent<TextMesh>().text = (i * NewtonCommon.labCoordinate3D.dScale).ToString("0.##");
                gme3DText.GetComponent<TextMesh>().anchor = TextAnchor.UpperCenter;
                gme3DText.GetComponent<TextMesh>().color = NewtonCommon.labCoordinate3D.colFont;
                gme3DText.GetComponent<TextMesh>().fontSize = NewtonCommon.labCoordinate3D.iFontSize;
                gme3DText.transform.SetParent(gmeAxisX.transform.parent);
                gme3DText.transform.localPosition = new Vector3(i, 0, 0);
            }
        }

        //Numbers Y
        if (NewtonCommon.labCoordinate3D.isShowNumberY && labCoordinate3D.isShowNumberY)
        {
            for (int j = -30; j <= 30; j++)
            {
                if (j == 0) continue;

                GameObject gme3DText = Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
                // Y and Z labels add "m", e.g. j = -2 with dScale 0.25 gives "-0.5m"; MiddleRight
                // ends the text at the axis.
                gme3DText.GetComponent<TextMesh>().text = (j * NewtonCommon.labCoordinate3D.dScale).ToString("0.##") + "m";
                gme3DText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleRight;
                gme3DText.GetComponent<TextMesh>().color = NewtonCommon.labCoordinate3D.colFont;
                gme3DText.GetComponent<TextMesh>().fontSize = NewtonCommon.labCoordinate3D.iFontSize;
                gme3DText.transform.SetParent(gmeAxisX.transform.parent);
                gme3DText.transform.localPosition = new Vector3(0, j, 0);
            }
        }

        //Numbers Z
        if (NewtonCommon.labCoordinate3D.isShowNumberZ && labCoordinate3D.isShowNumberZ)
        {
            for (int k = -30; k <= 30; k++)
            {
                if (k == 0) continue;

                GameObject gme3DText = Instantiate(gme3DText0, Vector3.zero, Quaternion.identity);
                gme3DText.GetComponent<TextMesh>().text = (k * NewtonCommon.labCoordinate3D.dScale).ToString("0.##") + "m";
                gme3DText.GetComponent<TextMesh>().anchor = TextAnchor.MiddleRight;
                gme3DText.GetComponent<TextMesh>().color = NewtonCommon.labCoordinate3D.colFont;
                gme3DText.GetComponent<TextMesh>().fontSize = NewtonCommon.labCoordinate3D.iFontSize;
                gme3DText.transform.SetParent(gmeAxisX.transform.parent);
                // Z labels share the X axis parent and are placed along z.
                gme3DText.transform.localPosition = new Vector3(0, 0, k);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
