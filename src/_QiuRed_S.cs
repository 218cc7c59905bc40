/*
 * Registers this GameObject as a lab optics object in the shared Lab3D.labObjs list and keeps that
 * record in step with the transform. Awake gives it a unique display name, a two-entry menu, a
 * snapshot of its starting transform, a red colour and position limits inset from the desktop
 * bounds. Start resets the live values from that snapshot and publishes six LabProgram.BL entries
 * for position and rotation. Each frame, Update copies the transform back into the snapshot,
 * switches the position limit types when the main camera changes projection, then calls
 * Lab3D.FixPosition and FixVelocity. SetPropertyPanel and ApplyPropertyPanel share one fixed index
 * layout of Lab3D.propertySets.
 */
using UnityEngine;

public class _QiuRed_S : MonoBehaviour
{
    /// <summary>
    /// Child object named "CLqiu"; PreparObjDatasForRun sets the colour of its MeshRenderer
    /// material from colorDates[0].
    /// </summary>
    GameObject SP;
    /// <summary>
    /// Both flags start false, so the first Update always applies one set of limits; after that the
    /// limit fields are rewritten only when the camera switches between orthographic and
    /// perspective.
    /// </summary>
    bool Is2D, Is3D;
    LabObjectOptics labObj;

    void Awake()
    {

        labObj = new LabObjectOptics();
        {
            labObj.gmeObj=this.gameObject;
            // Post-increment: the name uses the counter's old value, and the counter then rises by
            // one. For example, with ObjNameNO at 5 the object becomes "QiuRed5" and the display
            // name below starts from the fixed prefix plus 6.
            this.gameObject.name = "QiuRed" + Lab3D.ObjNameNO++;
            labObj.name = this.gameObject.name;

            // The display name is made unique against every registered object: on a clash the
            // offset grows and i is reset to -1, so the whole list is scanned again from the
            // start. If prefix+6 and prefix+7 are both taken, the offset ends at 2 and the name
            // uses 8.
            int iNameOffset = 0;
            labObj.showName = "Í¼Ôª" + (Lab3D.ObjNameNO + iNameOffset);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNameOffset++;
                    labObj.showName = "Í¼Ôª" + (Lab3D.ObjNameNO + iNameOffset);
                    i = -1;
                }
            }

            labObj.isMenuEnable = true;
            labObj.type = "OpticsRed";
            labObj.settingDialogName = "SetObjectBase";
            labObj.prefabName = "QiuRed2";
            labObj.parentName ="";
            labObj.isCastShadows = true;
            labObj.labMenu = new LabMenu();
            { 
                // Both arrays hold two entries, and iCount must match their length.
                labObj.labMenu.iMenuState = new int[2];
                labObj.labMenu.iMenuState[0] = 2;
                labObj.labMenu.iMenuState[1] = 2;
                labObj.labMenu.strMenu = new string[2];
                labObj.labMenu.strMenu[0] = "Ð£Ñé";
                labObj.labMenu.strMenu[1] = "Í£Ö¹";
                labObj.labMenu.isShowing = false;
                labObj.labMenu.iCount = 2;
                labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            }

            SP = Lab3D.GetChildGameObjectByName(this.gameObject, "CLqiu");
            {
                labObj.x0 = this.gameObject.transform.position.x;
                labObj.y0 = this.gameObject.transform.position.y;
                labObj.z0 = this.gameObject.transform.position.z;

                labObj.rx0 = this.gameObject.transform.eulerAngles.x;
                labObj.ry0 = this.gameObject.transform.eulerAngles.y;
                labObj.rz0 = this.gameObject.transform.eulerAngles.z;

                // Length comes from scale x, height from scale z and width from scale y;
                // PreparObjDatasForRun writes them back as (dLength, dWidth, dHeight), so every
                // axis keeps its value.
                labObj.dLength0 = this.gameObject.transform.localScale.x;
                labObj.dHeight0 = this.gameObject.transform.localScale.z;
                labObj.dWidth0 = this.gameObject.transform.localScale.y;

                labObj.position0 = transform.position;
                labObj.eulerAngles0 = transform.eulerAngles;
                labObj.scale0 = transform.localScale;

                labObj.iSelectOrder = 0;
                labObj.isRigidbody = false;

                // Position limit types are 0 under an orthographic main camera and 2 under a
                // perspective one, while rotation types stay 0 in both cases. Update makes the
                // same choice whenever the projection changes.
                if (Camera.main.orthographic)
                {
                    labObj.limitPXType = 0;
                    labObj.limitPYType = 0;
                    labObj.limitPZType = 0;
                    labObj.limitEXType = 0;
                    labObj.limitEYType = 0;
                    labObj.limitEZType = 0;
                }
                else
                {
                    labObj.limitPXType = 2;
                    labObj.limitPYType = 2;
                    labObj.limitPZType = 2;
                    labObj.limitEXType = 0;
                    labObj.limitEYType = 0;
                    labObj.limitEZType = 0;
                }

                // The allowed box is inset from the desktop bounds: x by 1.0 on each side, y by
                // 2.025 at the bottom and 1.0 at the top, and z by 1.25 on each side. For example,
                // desktopMin.x = -3 gives a minimum x of -2.
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f,
                                                  Lab3D.labScene.desktopMin.y + 2.025f,
                                                  Lab3D.labScene.desktopMin.z + 1.25f);
                labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f,
                                                  Lab3D.labScene.desktopMax.y - 1.0f,
                                                  Lab3D.labScene.desktopMax.z - 1.25f);

                // Index 0 is the colour that PreparObjDatasForRun, SetPropertyPanel and
                // ApplyPropertyPanel read and write, so this entry must exist before any of them
                // runs.
                labObj.colorDates.Add(new Color(1, 0, 0));

            }

            // The object is added only after the name check, so the loop above never compares the
            // object with itself.
            Lab3D.labObjs.Add(labObj);
        }

    }

    // Use this for initialization
    void Start()
    {
        // Must run first, because the BL entries below read the live x, y, z and rx, ry, rz values
        // that this call copies from the snapshot.
        PreparObjDatasForRun();

        // Six entries are added in the order x, y, z, rx, ry, rz. Each name is the current display
        // name plus an axis label, and its initial and current values are the same ToString text
        // of the start value.
        LabProgram.BL _labBL = new LabProgram.BL();
        {
            _labBL.name = labObj.showName + "Î»ÖÃx(Ã×)";
            _labBL.strInitValue = labObj.x.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I1";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);

            _labBL = new LabProgram.BL();
            _labBL.name = labObj.showName + "Î»ÖÃy(Ã×)";
            _labBL.strInitValue = labObj.y.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I2";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);

            _labBL = new LabProgram.BL();
            _labBL.name = labObj.showName + "Î»ÖÃz(Ã×)";
            _labBL.strInitValue = labObj.z.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I3";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);

            _labBL = new LabProgram.BL();
            _labBL.name = labObj.showName + "½Ç¶ÈX(¶È)";
            _labBL.strInitValue = labObj.rx.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I4";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);

            _labBL = new LabProgram.BL();
            _labBL.name = labObj.showName + "½Ç¶ÈY(¶È)";
            _labBL.strInitValue = labObj.ry.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I5";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);

            _labBL = new LabProgram.BL();
            _labBL.name = labObj.showName + "½Ç¶ÈZ(¶È)";
            _labBL.strInitValue = labObj.rz.ToString();
            _labBL.strValue = _labBL.strInitValue;
            _labBL.strNote = "¸ÃÌõÄ¿ÎªÐ´ÈëÊôÐÔ--I6";
            _labBL.strType = "";
            LabProgram.BLs.Add(_labBL);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The transform is copied into the snapshot every frame, so wherever the object has been
        // moved becomes the baseline that PreparObjDatasForRun restores.
        DealObjDatasInUpdate_RuningAndPause();

        if (Camera.main.orthographic)
        {
            if(!Is2D)
            {
                labObj.limitPZType = 0;
                labObj.limitPYType = 0;
                labObj.limitPXType = 0;
                Is2D = true;
                Is3D = false;
            }
        }
        else
        {
            if (!Is3D)
            {
                labObj.limitPZType = 2;
                labObj.limitPYType = 2;
                labObj.limitPXType = 2;
                Is2D = false;
                Is3D = true;
            }
        }

        // Runs after the limit types are updated, so these calls see the current camera mode's
        // settings.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Copies every snapshot field into its live field, then pushes colour, position, rotation and
    /// scale to the scene, casting the double values to float. Start calls it, and so does
    /// ApplyPropertyPanel after a panel edit.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dHeight = labObj.dHeight0;
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;

        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

        this.gameObject.transform.position = new Vector3((float)labObj.x,
                                                         (float)labObj.y,
                                                         (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,
                                                            (float)labObj.ry,
                                                            (float)labObj.rz);

        transform.localScale = new Vector3((float)labObj.dLength,
                                           (float)labObj.dWidth,
                                           (float)labObj.dHeight);

    }

    /// <summary>
    /// Refreshes only position and rotation; the scale snapshot keeps whatever Awake or another
    /// writer last set.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
       
    }

    /// <summary>
    /// Rebuilds the shared list as 16 entries: title 0, name 1, colour 2, spaces 3 to 7, title 8, x
    /// y z 9 to 11, title 12, rx ry rz 13 to 15. ApplyPropertyPanel reads these indices back, so
    /// adding or reordering an entry here means changing it there too.
    /// </summary>
    void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        PropertySet ps;
        ps = new PropertySet();
        {
            ps.strName = "";
            ps.strCenter = "Object";
            ps.strType = "Title";
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = "Í¼Ôª";
            ps.strEnd = "";
            ps.strType = "Input";
            ps.strPlaceholder = "";
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = "ÑÕÉ«";
            ps.strEnd = "";
            ps.strType = "Color";
            ps.colProperty = labObj.colorDates[0];
            Lab3D.propertySets.Add(ps);

            for (int i = 0; i < 5; i++)
            {
                ps = new PropertySet();
                ps.strType = "Space";
                Lab3D.propertySets.Add(ps);
            }

            ps = new PropertySet();
            {
                ps.strName = "";
                ps.strCenter = "Position";
                ps.strType = "Title";
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "Î»ÖÃX(Ã×)";
                ps.strEnd = "m";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value. If
                // the rule were "0.00", 0.1234 would display as 0.12. Both steps use the current
                // culture.
                ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                // Declared bounds, inclusive at both ends: x from -1 to 1, y from 0 to 1 and z
                // from -0.75 to 0.75.
                ps.dmin = -1;
                ps.dmax = 1;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "Î»ÖÃY(Ã×)";
                ps.strEnd = "m";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                ps.dmin = 0;
                ps.dmax = 1;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "Î»ÖÃZ(Ã×)";
                ps.strEnd = "m";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                ps.dmin = -0.75;
                ps.dmax = 0.75;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);
            }

            ps = new PropertySet();
            {
                ps.strName = "";
                ps.strCenter = "Rotation";
                ps.strType = "Title";
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "½Ç¶ÈX(¶È)";
                ps.strEnd = "deg";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                // All three angles are bounded from -360 to 360 inclusive.
                ps.dmin = -360;
                ps.dmax = 360;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "½Ç¶ÈY(¶È)";
                ps.strEnd = "deg";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                ps.dmin = -360;
                ps.dmax = 360;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);

                ps = new PropertySet();
                ps.strName = "½Ç¶ÈZ(¶È)";
                ps.strEnd = "deg";
                ps.strType = "BL";
                ps.strPlaceholder = "";
                ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
                ps.isStrCannotEmpty = true;
                ps.dmin = -360;
                ps.dmax = 360;
                ps.isdminInclude = true;
                ps.isdmaxInclude = true;
                ps.isdMinMax = true;
                Lab3D.propertySets.Add(ps);
            }

            // Sets a 450 by 256 panel with 200 units of content height, and turns off the init and
            // BL buttons.
            Lab3D.rectPropertyRect = new Rect(00, 00, 450, 256);
            Lab3D.PropertyContentHeight = 200;
            Lab3D.isPropertySetsFormHasInitButton = false;
            Lab3D.isPropertySetsFormHasBLButton = false;
        }

        
    }

    /// <summary>
    /// Walks the list with one running index that follows SetPropertyPanel's layout, writes the
    /// snapshot fields, then calls PreparObjDatasForRun. The transform has to move here, because
    /// the next Update overwrites x0..rz0 from the transform.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int i = 0;
        {
            i++;//title
            labObj.showName = Lab3D.propertySets[i++].strProperty;
            labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

            // Skips the five spaces at indices 3 to 7; with the title skip that follows, i reaches
            // 9, the x entry.
            i += 5;//space
            i++;//title
            labObj.x0 = Lab3D.propertySets[i++].dProperty;
            labObj.y0 = Lab3D.propertySets[i++].dProperty;
            labObj.z0 = Lab3D.propertySets[i++].dProperty;

            i++;//title
            labObj.rx0 = Lab3D.propertySets[i++].dProperty;
            labObj.ry0 = Lab3D.propertySets[i++].dProperty;
            labObj.rz0 = Lab3D.propertySets[i++].dProperty;

            PreparObjDatasForRun();
        }
    }

}
