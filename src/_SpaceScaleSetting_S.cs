/*
 * Edits the 3D space scale through a dialog, but applies the new value only when the dialog object
 * is destroyed. Start loads the current scale into the input field. OnButtonOKClick accepts only
 * positive numbers and then destroys the dialog. OnDestroy, depending on NewtonCommon.iNewState,
 * stores the scale in the shared state, rebuilds the coordinate object from its prefab and
 * recomputes the derived scale factors.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using UnityEngine.XR;
using UnityEngine.Rendering;

public class _SpaceScaleSetting_S : MonoBehaviour
{
    const string ScaleChangedMessage = "ScaleChanged";
    public InputField InputField3DScale;
    /// <summary>
    /// Pending scale, seeded in Start with the current value, so a destroy without a valid OK
    /// writes the unchanged scale back.
    /// </summary>
    double dScale;
    void Start()
    {
        dScale = NewtonCommon.labCoordinate3D.dScale;
        InputField3DScale.text = NewtonCommon.labCoordinate3D.dScale.ToString();
        InputField3DScale.ActivateInputField();
    }
	public void OnButtonOKClick()
	{
        double value;
        if (double.TryParse(InputField3DScale.text, out value))
        {
            if (value > 0)
            {
                dScale = value;
                // Destroying the dialog runs OnDestroy, which is where the accepted value is
                // applied.
                Destroy(gameObject);
                return;
            }
        }
        Lab3D.ShowMessageBox("Error", "Input is not a positive number!", 0, InputField3DScale);
        return;
    }
	public void OnDestroy()
	{
        GameObject obj, objCoordinate3D;
        // In state 0 the state moves to 1; in state 2 it stays unchanged; any other state applies
        // nothing.
        if (NewtonCommon.iNewState == 0)
        {
            NewtonCommon.iNewState = 1;
            NewtonCommon.labCoordinate3D.dScale = dScale;
            NewtonCommon.dScale = dScale;
            obj = GameObject.Find("-Coordinate3D");
            // DestroyImmediate removes the old object now rather than at frame end, so two objects
            // named "-Coordinate3D" never exist together.
            if (obj != null) DestroyImmediate(obj);
            obj = (GameObject)Instantiate(Resources.Load("Prefabs/Coordinate3D-Prefab"), Vector3.zero, Quaternion.identity);
            obj.name = "-Coordinate3D";
            NewtonCommon.gmeCoordinate = obj;
            // The factor is dTimeScale squared over dScale, and the second is dScale over
            // dTimeScale; with scale 2 and time scale 3 they are 4.5 and about 0.667.
            NewtonCommon.dFDTime_TS = 1 / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
            NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
        }
        else
            if (NewtonCommon.iNewState == 2)
            {
                NewtonCommon.labCoordinate3D.dScale = dScale;
                NewtonCommon.dScale = dScale;
                objCoordinate3D = GameObject.Find("-Coordinate3D");
                if (objCoordinate3D != null) DestroyImmediate(objCoordinate3D);
                objCoordinate3D = (GameObject)Instantiate(Resources.Load("Prefabs/Coordinate3D-Prefab"), Vector3.zero, Quaternion.identity);
                objCoordinate3D.name = "-Coordinate3D";
                _Coordinate_S coordinateS = objCoordinate3D.GetComponent<_Coordinate_S>();
                // In state 2 the rebuilt coordinate object has its cube hidden.
                coordinateS.gmeCube.SetActive(false);
                NewtonCommon.gmeCoordinate = objCoordinate3D;
                NewtonCommon.dFDTime_TS = 1 / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
                NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
                // Newton lab objects are sent "ScaleChanged" only when iPlayStation is 0.
                if (Lab3D.iPlayStation == 0)
                {
                    foreach (LabObject labObj in Lab3D.labObjs)
                    {
                        LabObjectNewton labObjNewton = labObj as LabObjectNewton;
                        if (labObjNewton != null)
                            labObj.gmeObj.SendMessage(ScaleChangedMessage);
                    }
                }
            }
    }
}
