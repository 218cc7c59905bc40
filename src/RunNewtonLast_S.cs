using UnityEngine;

public class RunNewtonLast_S : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        int i;
        // Outside play mode, every Newton object with type 100 to 144 snaps back to its stored
        // mouse position and angles before forces are paired.
        if (Lab3D.iPlayStation == 0)
        {
            for (i = 0; i < NewtonCommon.labObjNewtons.Count; i++)
            {
                LabObjectNewton labObjectNewton4 = NewtonCommon.labObjNewtons[i];
                if (labObjectNewton4.iNewtonType > 99 && labObjectNewton4.iNewtonType < 145)
                {
                    labObjectNewton4.gmeObj.transform.position = labObjectNewton4.vctPositionForMouse;
                    labObjectNewton4.gmeObj.transform.eulerAngles = labObjectNewton4.vctEularAnglesForMouse;
                }
            }
        }

        foreach (LabObjectNewton labObjectNewton in NewtonCommon.labObjNewtons)
        {
            if (labObjectNewton.name.StartsWith("_MovingObject"))
            {
                _MovingObject script_MovingObject = labObjectNewton.script_MovingObject;
                // Only force entries of type 602 or 707 take part in pairing, and each needs a
                // partner on another moving object.
                for (i = 0; i < script_MovingObject.iCount_SZGGL; i++)
                {
                    if (script_MovingObject.iType_F_SZGGL[i] == 602
                        || script_MovingObject.iType_F_SZGGL[i] == 702)
                    {
                        bool isMatched = false;
                        foreach (LabObjectNewton labObjectNewton2 in NewtonCommon.labObjNewtons)
                        {
                            if (labObjectNewton2 == labObjectNewton)
                            {
                                continue;
                            }

                            if (!labObjectNewton2.name.StartsWith("_MovingObject"))
                            {
                                continue;
                            }

                            _MovingObject script_MovingObject2 = labObjectNewton2.script_MovingObject;
                            for (int j = 0; j < script_MovingObject2.iCount_SZGGL; j++)
                            {
                                // A pair is two entries with the same force name on different
                                // moving objects.
                                if (script_MovingObject.strName_F_SZGGL[i] == script_MovingObject2.strName_F_SZGGL[j]
                                    && script_MovingObject2.iType_F_SZGGL[j] == script_MovingObject.iType_F_SZGGL[i])
                                {
                                    float magnitude = script_MovingObject.vctF_SZGGL[i].magnitude;
                                    float magnitude2 = script_MovingObject2.vctF_SZGGL[j].magnitude;
                                    // For example, magnitudes 3 and 5 give 4 for both sides, each
                                    // applied along its own direction.
                                    float num3 = (magnitude + magnitude2) * 0.5f;
                                    script_MovingObject.vctF_SZGGL[i] = script_MovingObject.vctDirect_SZGGL[i] * num3;
                                    script_MovingObject2.vctF_SZGGL[j] = script_MovingObject2.vctDirect_SZGGL[j] * num3;
                                    // Setting both types to 0 stops the partner entry from being
                                    // matched again when the outer loop reaches it.
                                    script_MovingObject.iType_F_SZGGL[i] = 0;
                                    script_MovingObject2.iType_F_SZGGL[j] = 0;
                                    isMatched = true;
                                    // Only the first partner found is used; the outer break also
                                    // stops the search over other objects.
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

        foreach (LabObjectNewton labObjectNewton5 in NewtonCommon.labObjNewtons)
        {
            // Only enabled moving objects are recomputed, and only visible ones get a flash.
            if (labObjectNewton5.name.StartsWith("_MovingObject") && labObjectNewton5.isEnable)
            {
                _MovingObject script_MovingObject3 = labObjectNewton5.script_MovingObject;
                script_MovingObject3.Compute_Physics_p_v();
                script_MovingObject3.Compute_Physics_a_mc(false);
                if (labObjectNewton5.isVisible)
                {
                    script_MovingObject3.CreatFlash();
                }
            }
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        // Contact that lasts reruns the full pairing and recompute on every physics step.
        OnCollisionEnter(collision);
    }

    private void LateUpdate()
    {
        // The refresh flags are cleared once per frame, after every Update has been able to read
        // them.
        NewtonCommon.isNeedRefreshDCX = false;
        NewtonCommon.isNeedRefreshDSM = false;
    }
}
