/*
 * Each collision contact, on entry and on every frame it lasts, resets some Newton objects, pairs
 * matching forces between moving objects and recomputes their motion. When Lab3D.iPlayStation is
 * 0, objects with iNewtonType from 100 to 144 go back to their stored mouse position and angles.
 * Each force slot of type 602 or 702 on a _MovingObject is matched to a slot with the same name
 * and type on another one. Both forces are set to their mean size and both types are cleared.
 * Enabled moving objects are then recomputed, and LateUpdate clears two NewtonCommon refresh flags
 * every frame.
 */
using UnityEngine;

public class RunNewtonLast_S : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        int i;
        if (Lab3D.iPlayStation == 0)
        {
            for (i = 0; i < NewtonCommon.labObjNewtons.Count; i++)
            {
                LabObjectNewton labNewtonReset = NewtonCommon.labObjNewtons[i];
                // Both bounds are exclusive, so types 100 through 144 are reset and all others
                // keep their current transform.
                if (labNewtonReset.iNewtonType > 99 && labNewtonReset.iNewtonType < 145)
                {
                    labNewtonReset.gmeObj.transform.position = labNewtonReset.vctPositionForMouse;
                    labNewtonReset.gmeObj.transform.eulerAngles = labNewtonReset.vctEularAnglesForMouse;
                }
            }
        }

        foreach (LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons)
        {
            if (labObjectNewton.name.StartsWith("_MovingObject"))
            {
                _MovingObject script_MovingObject = labObjectNewton.script_MovingObject;
                for (i = 0; i < script_MovingObject.iCount_SZGGL; i++)
                {
                    if (script_MovingObject.iType_F_SZGGL[i] == 602
                        || script_MovingObject.iType_F_SZGGL[i] == 702)
                    {
                        // Only the first matching partner slot is used; isMatched stops the
                        // partner loop once the inner loop has found it.
                        bool isMatched = false;
                        foreach (LabObjectNewton labPartner in NewtonCommon.labObjNewtons)
                        {
                            if (labPartner == labObjectNewton)
                            {
                                continue;
                            }

                            if (!labPartner.name.StartsWith("_MovingObject"))
                            {
                                continue;
                            }

                            _MovingObject script_Partner = labPartner.script_MovingObject;
                            for (int j = 0; j < script_Partner.iCount_SZGGL; j++)
                            {
                                if (script_MovingObject.strName_F_SZGGL[i] == script_Partner.strName_F_SZGGL[j]
                                    && script_Partner.iType_F_SZGGL[j] == script_MovingObject.iType_F_SZGGL[i])
                                {
                                    float fMagnitude = script_MovingObject.vctF_SZGGL[i].magnitude;
                                    float fMagnitudePartner = script_Partner.vctF_SZGGL[j].magnitude;
                                    // Both forces keep their own directions but share one size:
                                    // magnitudes 3 and 5 give a mean of 4, so each becomes its
                                    // vctDirect times 4.
                                    float fMeanMagnitude = (fMagnitude + fMagnitudePartner) * 0.5f;
                                    script_MovingObject.vctF_SZGGL[i] = script_MovingObject.vctDirect_SZGGL[i] * fMeanMagnitude;
                                    script_Partner.vctF_SZGGL[j] = script_Partner.vctDirect_SZGGL[j] * fMeanMagnitude;
                                    // Clearing both types to 0 keeps the partner's slot from being
                                    // matched again when the outer loop later reaches that object.
                                    script_MovingObject.iType_F_SZGGL[i] = 0;
                                    script_Partner.iType_F_SZGGL[j] = 0;
                                    isMatched = true;
                                    break;
                                }
                            }

                            if (isMatched)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        foreach (LabObjectNewton labRecompute in NewtonCommon.labObjNewtons)
        {
            if (labRecompute.name.StartsWith("_MovingObject") && labRecompute.isEnable)
            {
                _MovingObject script_Recompute = labRecompute.script_MovingObject;
                // Every enabled moving object is recomputed, whether or not any of its forces were
                // matched, with Compute_Physics_p_v called before Compute_Physics_a_mc.
                script_Recompute.Compute_Physics_p_v();
                script_Recompute.Compute_Physics_a_mc(false);
                if (labRecompute.isVisible)
                {
                    script_Recompute.CreatFlash();
                }
            }
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        // The whole pass runs again on each collision report for as long as the contact lasts.
        OnCollisionEnter(collision);
    }

    private void LateUpdate()
    {
        NewtonCommon.isNeedRefreshDCX = false;
        NewtonCommon.isNeedRefreshDSM = false;
    }
}
