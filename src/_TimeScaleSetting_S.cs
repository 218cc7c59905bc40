/*
 * Edits the simulation time scale through a dialog. It accepts only positive numbers and stores
 * the value in NewtonCommon. It then recomputes the same derived factors as the space scale
 * dialog. When iPlayStation is 1 or 2, it rescales the rigidbody velocities of moving objects. It
 * refreshes the time button and closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using UnityEngine.XR;
using UnityEngine.Rendering;

public class _TimeScaleSetting_S : MonoBehaviour
{
    public InputField InputFieldTimeScale;
    void Start()
    {
        // "G6" shows at most six significant digits.
        InputFieldTimeScale.text = NewtonCommon.dTimeScale.ToString("G6");
        InputFieldTimeScale.ActivateInputField();
    }
	public void OnButtonOKClick()
	{
        LabObjectNewton labObjNewton;
        double value;
        if (double.TryParse(InputFieldTimeScale.text, out value))
        {
            if (value > 0)
            {
                NewtonCommon.dTimeScale = value;
                // These formulas must match those in the space scale dialog, since both write the
                // same shared factors.
                NewtonCommon.dFDTime_TS = 1 / NewtonCommon.dScale * NewtonCommon.dTimeScale * NewtonCommon.dTimeScale;
                NewtonCommon.d_dScale_dTimeScale = NewtonCommon.dScale / NewtonCommon.dTimeScale;
                if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
                {
                    foreach (LabObject labObj in Lab3D.labObjs)
                    {
                        labObjNewton = labObj as LabObjectNewton;
                        // Only Newton objects whose name starts with "_MovingObject" are rescaled.
                        if (labObjNewton != null && labObjNewton.name.StartsWith("_MovingObject"))
                        {
                            // Velocity becomes v * dTimeScale / dScale, so vx 6 with scale 2 and
                            // time scale 3 gives 9. Angular velocity is multiplied by dTimeScale
                            // only.
                            labObjNewton.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3((float)(labObjNewton.vx / NewtonCommon.d_dScale_dTimeScale), (float)(labObjNewton.vy / NewtonCommon.d_dScale_dTimeScale), (float)(labObjNewton.vz / NewtonCommon.d_dScale_dTimeScale));
                            labObjNewton.gmeObj.GetComponent<Rigidbody>().angularVelocity = new Vector3((float)(labObjNewton.wx * NewtonCommon.dTimeScale), (float)(labObjNewton.wy * NewtonCommon.dTimeScale), (float)(labObjNewton.wz * NewtonCommon.dTimeScale));
                        }
                    }
                }
                GameObject.Find("-Panel").GetComponent<Canvas_S>().RefreshButtonTime();
                Destroy(gameObject);
                return;
            }
        }
        // Invalid or non-positive input leaves the dialog open with the scale unchanged.
        Lab3D.ShowMessageBox("Error", "Input is not a positive number!", 0, InputFieldTimeScale);
        return;
    }
}
