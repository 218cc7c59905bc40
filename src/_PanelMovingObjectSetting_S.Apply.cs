/*
 * Checks every input on a settings panel for a moving object and, only if all of them pass, copies
 * the values onto labObj. OnApply first runs the name check through Lab3D.CheckRule_ShowName. It
 * then parses each numeric field. Shape fields depend on labObj.iNewtonType, and the position and
 * velocity fields depend on two dropdowns. The first failure shows a message box aimed at that
 * input field and returns. After validation the method writes labObj, rebuilds its two vector
 * lists, sets the material rendering mode and rigidbody constraints, and raises NewtonCommon
 * flags; isApplyOK reads true only when all of that has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour
{
    /// <summary>
    /// Runs the whole apply in two phases: checks, then writes. Every early return sits before the
    /// first assignment made here, so an invalid field leaves the values this method would write
    /// unchanged. NoInlining keeps OnApply as its own call frame instead of letting the JIT merge
    /// it into a caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnApply()
    {
        // Cleared first so that every early return below leaves isApplyOK false; it becomes true
        // only near the end, after all writes and notifications have run.
        isApplyOK = false;

        // Name rules are left to Lab3D.CheckRule_ShowName, which receives the object, the typed
        // text, a table string and the input field; on a false result this method returns without
        // showing a message of its own.
        if (!Lab3D.CheckRule_ShowName(labObj, InputFieldName.text, StringTable.Instance.Get(22552), InputFieldName))
        {
            return;
        }

        // One scratch variable is reused by every TryParse below. Each check reads only the value
        // just parsed into it, except the type 130 angle sum, which is kept separately in degSum.
        double value = 0;

        // Every numeric field follows this pattern: TryParse first, then a range check when there
        // is one, each with a message box that names the field to point back to. TryParse uses the
        // current culture, so the decimal separator typed must match it.
        if (!double.TryParse(InputFieldZhiLiang.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22606), 0, InputFieldZhiLiang);
            return;
        }
        // Mass must be strictly positive: "0" and "-2" both parse but are rejected here. This
        // value later becomes both dMass0 and dMass.
        if (value <= 0)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22570), 0, InputFieldZhiLiang);
            return;
        }

        // Which shape fields are checked depends on iNewtonType: 100 checks one input, 110 and 120
        // share three, 130 checks a base, a width and two angles, and 140 to 144 check three arc
        // inputs. Any other type skips shape validation, and the assignment block further down
        // writes no shape value for it either.
        if (labObj.iNewtonType == 100)
        {
            // The parsed value is later stored in dR0 and must be greater than zero.
            if (!double.TryParse(InputFieldBanJing.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22680), 0, InputFieldBanJing);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22644), 0, InputFieldBanJing);
                return;
            }
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            // Types 110 and 120 check length, width and height in that order, each strictly
            // positive; they become dLength0, dWidth0 and dHeight0.
            if (!double.TryParse(InputFieldLength.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22754), 0, InputFieldLength);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22718), 0, InputFieldLength);
                return;
            }
            // Width uses the same message ids that the type 130 and arc width checks reuse below.
            if (!double.TryParse(InputFieldWidth.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22828), 0, InputFieldWidth);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22792), 0, InputFieldWidth);
                return;
            }
            if (!double.TryParse(InputFieldHeight.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22902), 0, InputFieldHeight);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22866), 0, InputFieldHeight);
                return;
            }
        }
        else if (labObj.iNewtonType == 130)
        {
            // For type 130 the base and width must be positive and become dLength0 and dWidth0;
            // the two angles become dLeftDeg0 and dRightDeg0.
            if (!double.TryParse(InputFieldLength_DiBian.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22980), 0, InputFieldLength_DiBian);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22940), 0, InputFieldLength_DiBian);
                return;
            }
            // Same two message ids as the width check for types 110 and 120, but aimed at
            // InputFieldWidth_T.
            if (!double.TryParse(InputFieldWidth_T.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22828), 0, InputFieldWidth_T);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22792), 0, InputFieldWidth_T);
                return;
            }

            // Adds the left and right angles so the pair can be checked as a whole. For example,
            // left 60 and right 70 give 130 and pass, while left 100 and right 90 give 190 and are
            // rejected at the sum check.
            double degSum = 0;
            if (!double.TryParse(InputFieldLeftDeg.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23022), 0, InputFieldLeftDeg);
                return;
            }
            // Added before its own range check. A left angle outside the open range 0 to 180
            // returns on the next check, so degSum is only used when the left angle is valid.
            degSum += value;
            // Each angle must lie strictly between 0 and 180; 0 and 180 themselves are rejected.
            if (value <= 0 || value >= 180)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23022), 0, InputFieldLeftDeg);
                return;
            }
            if (!double.TryParse(InputFieldRightDeg.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23128), 0, InputFieldRightDeg);
                return;
            }
            degSum += value;
            // The two angles together must stay below 180, so a sum of exactly 180 fails. This
            // check runs before the right angle's own range check, so a right angle of 180 or
            // more, which also breaks the sum, shows the sum message.
            if (degSum >= 180)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23078), 0, InputFieldRightDeg);
                return;
            }
            if (value <= 0 || value >= 180)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23128), 0, InputFieldRightDeg);
                return;
            }
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // All five arc types share one set of inputs. The radius must be positive and becomes
            // dLength0, the width becomes dWidth0, and the third value becomes dHeight0.
            if (!double.TryParse(inputFieldArc_R.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23184), 0, inputFieldArc_R);
                return;
            }
            // Parse failure and a non-positive radius show the same message id.
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23184), 0, inputFieldArc_R);
                return;
            }
            if (!double.TryParse(inputFieldArc_Width.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22828), 0, inputFieldArc_Width);
                return;
            }
            if (value <= 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(22792), 0, inputFieldArc_Width);
                return;
            }
            // Unlike the other size fields, this one accepts zero; only negative values are
            // rejected.
            if (!double.TryParse(inputFieldArc_CubeWidth.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23268), 0, inputFieldArc_CubeWidth);
                return;
            }
            if (value < 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23228), 0, inputFieldArc_CubeWidth);
                return;
            }
        }

        // InputFieldDianLiang only has to parse. Zero and negative values are accepted, and the
        // value becomes dE0.
        if (!double.TryParse(InputFieldDianLiang.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23310), 0, InputFieldDianLiang);
            return;
        }
        // InputFieldTXXS becomes dTXXS0 and must lie in the closed range 0 to 1.
        if (!double.TryParse(InputFieldTXXS.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23346), 0, InputFieldTXXS);
            return;
        }
        // Both bounds are inclusive: 0, 0.5 and 1 pass, while 1.01 and -0.1 fail with the same
        // message as a parse failure.
        if (value < 0 || value > 1)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23346), 0, InputFieldTXXS);
            return;
        }
        // InputFieldJFC and InputFieldDFC accept zero and positive values only, and become dJFC0
        // and dDFC0.
        if (!double.TryParse(InputFieldJFC.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23394), 0, InputFieldJFC);
            return;
        }
        if (value < 0)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23394), 0, InputFieldJFC);
            return;
        }
        if (!double.TryParse(InputFieldDFC.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23442), 0, InputFieldDFC);
            return;
        }
        if (value < 0)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23442), 0, InputFieldDFC);
            return;
        }

        // When DropdownChuWeiYi is 1, the position is validated as a length plus two angles. Any
        // other value validates the X, Y and Z fields instead.
        if (DropdownChuWeiYi.value == 1)
        {
            if (!double.TryParse(InputFieldWYR.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23490), 0, InputFieldWYR);
                return;
            }
            // Only the length must be non-negative. The two angles have no range limit here; they
            // are only passed to sine and cosine later.
            if (value < 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23490), 0, InputFieldWYR);
                return;
            }
            if (!double.TryParse(InputFieldWYFYJ.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23542), 0, InputFieldWYFYJ);
                return;
            }
            if (!double.TryParse(InputFieldWYFWJ.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23588), 0, InputFieldWYFWJ);
                return;
            }
        }
        else
        {
            // The X, Y and Z position fields only need to parse, so negative coordinates are
            // allowed.
            if (!double.TryParse(InputFieldX.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23634), 0, InputFieldX);
                return;
            }
            if (!double.TryParse(InputFieldY.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23676), 0, InputFieldY);
                return;
            }
            if (!double.TryParse(InputFieldZ.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23718), 0, InputFieldZ);
                return;
            }
        }

        // The three InputFieldZTDeg values become rx0, ry0 and rz0 and have no range limit.
        if (!double.TryParse(InputFieldZTDegX.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23760), 0, InputFieldZTDegX);
            return;
        }
        if (!double.TryParse(InputFieldZTDegY.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23812), 0, InputFieldZTDegY);
            return;
        }
        if (!double.TryParse(InputFieldZTDegZ.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23864), 0, InputFieldZTDegZ);
            return;
        }

        // DropdownChuSuDu works like the position dropdown: value 1 validates a speed plus two
        // angles, and any other value validates Vx, Vy and Vz.
        if (DropdownChuSuDu.value == 1)
        {
            if (!double.TryParse(InputFieldSDV.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23916), 0, InputFieldSDV);
                return;
            }
            // Only the speed must be non-negative; its direction comes from the two angle fields,
            // which have no range check.
            if (value < 0)
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23916), 0, InputFieldSDV);
                return;
            }
            if (!double.TryParse(InputFieldSDFYJ.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(23968), 0, InputFieldSDFYJ);
                return;
            }
            if (!double.TryParse(InputFieldSDFWJ.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24014), 0, InputFieldSDFWJ);
                return;
            }
        }
        else
        {
            // Component velocities may be any number that parses, including negatives.
            if (!double.TryParse(InputFieldVx.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24060), 0, InputFieldVx);
                return;
            }
            if (!double.TryParse(InputFieldVy.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24104), 0, InputFieldVy);
                return;
            }
            if (!double.TryParse(InputFieldVz.text, out value))
            {
                Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24148), 0, InputFieldVz);
                return;
            }
        }

        // InputFieldWX, WY and WZ only need to parse; they become wx0, wy0 and wz0.
        if (!double.TryParse(InputFieldWX.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24192), 0, InputFieldWX);
            return;
        }
        if (!double.TryParse(InputFieldWY.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24242), 0, InputFieldWY);
            return;
        }
        if (!double.TryParse(InputFieldWZ.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24292), 0, InputFieldWZ);
            return;
        }
        // InputFieldNengLiangBuChang is stored in dNewtonDatas0[0]. A parse failure and a value
        // out of range show different messages.
        if (!double.TryParse(InputFieldNengLiangBuChang.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24398), 0, InputFieldNengLiangBuChang);
            return;
        }
        // Closed range 0.9 to 1.1: 1.0 and 1.1 pass, 1.2 and 0.8 fail.
        if (value < 0.9 || value > 1.1)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24342), 0, InputFieldNengLiangBuChang);
            return;
        }

        // The offset and rotation of the static text note only need to parse here. They are read
        // again with float.Parse when the Vector3 values are built.
        if (!double.TryParse(InputFieldTextNoteShow_X.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24442), 0, InputFieldTextNoteShow_X);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Y.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24500), 0, InputFieldTextNoteShow_Y);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Z.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24558), 0, InputFieldTextNoteShow_Z);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Deg_X.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24616), 0, InputFieldTextNoteShow_Deg_X);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Deg_Y.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24674), 0, InputFieldTextNoteShow_Deg_Y);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Deg_Z.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24732), 0, InputFieldTextNoteShow_Deg_Z);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteShow_Size.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24862), 0, InputFieldTextNoteShow_Size);
            return;
        }
        // Size must be 5 to 100 inclusive; it is later divided by 15 to give fScale.
        if (value < 5 || value > 100)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24790), 0, InputFieldTextNoteShow_Size);
            return;
        }

        // The flash text note repeats the same six parse checks and the same 5 to 100 size rule as
        // the static note, with its own message ids.
        if (!double.TryParse(InputFieldTextNoteFlash_X.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24922), 0, InputFieldTextNoteFlash_X);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Y.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(24980), 0, InputFieldTextNoteFlash_Y);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Z.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25038), 0, InputFieldTextNoteFlash_Z);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Deg_X.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25096), 0, InputFieldTextNoteFlash_Deg_X);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Deg_Y.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25154), 0, InputFieldTextNoteFlash_Deg_Y);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Deg_Z.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25212), 0, InputFieldTextNoteFlash_Deg_Z);
            return;
        }
        if (!double.TryParse(InputFieldTextNoteFlash_Size.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25342), 0, InputFieldTextNoteFlash_Size);
            return;
        }
        // Same inclusive 5 to 100 bound; the flash size is also divided by 15 later.
        if (value < 5 || value > 100)
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), StringTable.Instance.Get(25270), 0, InputFieldTextNoteFlash_Size);
            return;
        }

        // The step time only needs to parse and becomes dFlashStepTime. Its message box is given
        // an empty second string.
        if (!double.TryParse(InputFieldSZStepTime.text, out value))
        {
            Lab3D.ShowMessageBox(StringTable.Instance.Get(8198), string.Empty, 0, InputFieldSZStepTime);
            return;
        }

        #region 赋值

        // Every field read from here on already passed TryParse with the same text, so the
        // double.Parse and float.Parse calls below read values known to parse. The old name is
        // kept so entries in LabProgram.BLs built from it can be renamed.
        string oldShowName = labObj.showName;
        // Stored trimmed, so spaces typed around the name never reach showName. A name that
        // differs only by such spaces therefore counts as unchanged below.
        labObj.showName = InputFieldName.text.Trim();
        if (oldShowName != labObj.showName)
        {
            // Renames every entry of LabProgram.BLs whose name starts with the old name followed
            // by one table separator string. With old name A, new name B and separator S, an entry
            // named A S x becomes B S x.
            for (int index = 0; index < LabProgram.BLs.Count; index++)
            {
                if (LabProgram.BLs[index].name.StartsWith(oldShowName + StringTable.Instance.Get(8354)))
                {
                    LabProgram.BLs[index].name = LabProgram.BLs[index].name.Replace(oldShowName + StringTable.Instance.Get(8354), labObj.showName + StringTable.Instance.Get(8354));
                }
            }
        }

        // The initial and current enable and visibility flags are set together, so the current
        // state matches the chosen initial state right after Apply.
        labObj.isInitEnable = ToggleEnable.isOn;
        labObj.isInitVisible = ToggleVisible.isOn;
        labObj.isEnable = labObj.isInitEnable;
        labObj.isVisible = labObj.isInitVisible;
        // The toggle is inverted: ToggleLockPosition on means mouse operation is disabled.
        labObj.isMouseOperateEnable = !ToggleLockPosition.isOn;
        labObj.dMass0 = double.Parse(InputFieldZhiLiang.text);
        labObj.dMass = labObj.dMass0;

        // Shape values follow the same branches that were validated above; any other type writes
        // no shape field.
        if (labObj.iNewtonType == 100)
        {
            labObj.dR0 = double.Parse(InputFieldBanJing.text);
        }
        else if (labObj.iNewtonType == 110 || labObj.iNewtonType == 120)
        {
            // For 110 and 120 the three box inputs map one to one onto dLength0, dWidth0 and
            // dHeight0.
            labObj.dLength0 = double.Parse(InputFieldLength.text);
            labObj.dWidth0 = double.Parse(InputFieldWidth.text);
            labObj.dHeight0 = double.Parse(InputFieldHeight.text);
        }
        else if (labObj.iNewtonType == 130)
        {
            // For type 130 the width comes from InputFieldWidth_T, and both angles are stored as
            // typed, in degrees.
            labObj.dLength0 = double.Parse(InputFieldLength_DiBian.text);
            labObj.dWidth0 = double.Parse(InputFieldWidth_T.text);
            labObj.dLeftDeg0 = double.Parse(InputFieldLeftDeg.text);
            labObj.dRightDeg0 = double.Parse(InputFieldRightDeg.text);
        }
        else if (labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144)
        {
            // For arc types, dLength0 holds the radius and dHeight0 holds the third arc input,
            // which may be zero.
            labObj.dLength0 = double.Parse(inputFieldArc_R.text);
            labObj.dWidth0 = double.Parse(inputFieldArc_Width.text);
            labObj.dHeight0 = double.Parse(inputFieldArc_CubeWidth.text);

            // The arc dropdown sets both the angle span and the concrete type. Value 0 gives 141
            // with 180 to 270, 1 gives 142 with 180 to 360, 2 gives 143 with -180 to 90, and 3
            // gives 144 with 0 to 360. Any other value leaves iNewtonType and both angles
            // unchanged. Each rewritten type stays within 140 to 144, so the arc checks later in
            // this method still match it.
            if (dropDownArc_Deg.value == 0)
            {
                labObj.dLeftDeg0 = 180;
                labObj.dRightDeg0 = 270;
                labObj.iNewtonType = 141;
            }
            else if (dropDownArc_Deg.value == 1)
            {
                labObj.dLeftDeg0 = 180;
                labObj.dRightDeg0 = 360;
                labObj.iNewtonType = 142;
            }
            else if (dropDownArc_Deg.value == 2)
            {
                labObj.dLeftDeg0 = -180;
                labObj.dRightDeg0 = 90;
                labObj.iNewtonType = 143;
            }
            else if (dropDownArc_Deg.value == 3)
            {
                labObj.dLeftDeg0 = 0;
                labObj.dRightDeg0 = 360;
                labObj.iNewtonType = 144;
            }
        }

        // These four values are copied straight from fields that were already validated.
        labObj.dE0 = double.Parse(InputFieldDianLiang.text);
        labObj.dTXXS0 = double.Parse(InputFieldTXXS.text);
        labObj.dJFC0 = double.Parse(InputFieldJFC.text);
        labObj.dDFC0 = double.Parse(InputFieldDFC.text);
        labObj.isEnableCollision = ToggleIsEnableCollision.isOn;
        labObj.isModifyCollision = ToggleIsModifyCollision.isOn;
        // Each Unable toggle is inverted into an isEnable flag. The same flags drive the rigidbody
        // constraints built near the end of this method.
        labObj.isEnableTranslation_X = !ToggleIsUnableTranslation_X.isOn;
        labObj.isEnableTranslation_Y = !ToggleIsUnableTranslation_Y.isOn;
        labObj.isEnableTranslation_Z = !ToggleIsUnableTranslation_Z.isOn;
        labObj.isEnableRotate_X = !ToggleIsUnableRotate_X.isOn;
        labObj.isEnableRotate_Y = !ToggleIsUnableRotate_Y.isOn;
        labObj.isEnableRotate_Z = !ToggleIsUnableRotate_Z.isOn;

        // Value 0 takes X, Y and Z as typed. Any other value converts a length and two angles to
        // Cartesian coordinates. The first angle is measured up from the XZ plane, and the second
        // turns around the Y axis from +X toward +Z.
        if (DropdownChuWeiYi.value == 0)
        {
            labObj.x0 = double.Parse(InputFieldX.text);
            labObj.y0 = double.Parse(InputFieldY.text);
            labObj.z0 = double.Parse(InputFieldZ.text);
        }
        else
        {
            // Degrees are turned into radians by multiplying by pi/180. Example: length 10, first
            // angle 30 and second angle 0 give y = 10·sin 30° = 5 and horizontal = 10·cos 30° ≈
            // 8.66, so x ≈ 8.66 and z = 0. With the second angle set to 90, x ≈ 0 and z ≈ 8.66.
            double posY = double.Parse(InputFieldWYR.text) * Math.Sin(double.Parse(InputFieldWYFYJ.text) * Math.PI / 180);
            double posHorizontal = double.Parse(InputFieldWYR.text) * Math.Cos(double.Parse(InputFieldWYFYJ.text) * Math.PI / 180);
            double posX = posHorizontal * Math.Cos(double.Parse(InputFieldWYFWJ.text) * Math.PI / 180);
            double posZ = posHorizontal * Math.Sin(double.Parse(InputFieldWYFWJ.text) * Math.PI / 180);
            labObj.x0 = posX;
            labObj.y0 = posY;
            labObj.z0 = posZ;
        }

        // Rotation degrees are stored as typed, with no wrapping into a fixed range.
        labObj.rx0 = double.Parse(InputFieldZTDegX.text);
        labObj.ry0 = double.Parse(InputFieldZTDegY.text);
        labObj.rz0 = double.Parse(InputFieldZTDegZ.text);

        // Value 0 copies the typed components. Any other value applies the same conversion as for
        // position to the speed and its two angles; for example, speed 2 with angles 0 and 0 gives
        // velocity (2, 0, 0).
        if (DropdownChuSuDu.value == 0)
        {
            labObj.vx0 = double.Parse(InputFieldVx.text);
            labObj.vy0 = double.Parse(InputFieldVy.text);
            labObj.vz0 = double.Parse(InputFieldVz.text);
        }
        else
        {
            // A first angle of 90 puts all of the speed on Y: velY equals the speed and
            // velHorizontal is v·cos 90°, which is zero up to floating-point rounding.
            double velY = double.Parse(InputFieldSDV.text) * Math.Sin(double.Parse(InputFieldSDFYJ.text) * Math.PI / 180);
            double velHorizontal = double.Parse(InputFieldSDV.text) * Math.Cos(double.Parse(InputFieldSDFYJ.text) * Math.PI / 180);
            double velX = velHorizontal * Math.Cos(double.Parse(InputFieldSDFWJ.text) * Math.PI / 180);
            double velZ = velHorizontal * Math.Sin(double.Parse(InputFieldSDFWJ.text) * Math.PI / 180);
            labObj.vx0 = velX;
            labObj.vy0 = velY;
            labObj.vz0 = velZ;
        }

        // Values are copied as typed; no unit conversion is applied to wx0, wy0 or wz0.
        labObj.wx0 = double.Parse(InputFieldWX.text);
        labObj.wy0 = double.Parse(InputFieldWY.text);
        labObj.wz0 = double.Parse(InputFieldWZ.text);
        // Only index 0 of dNewtonDatas0 is written, so the array must already exist with at least
        // one element.
        labObj.dNewtonDatas0[0] = double.Parse(InputFieldNengLiangBuChang.text);

        // Appearance values are taken from the panel's color images and sliders without
        // conversion. strAlbedo stores the visible text of the selected dropdown option, not its
        // index.
        labObj.colObject = imageColor.color;
        labObj.fMetallic = sliderMetallic.value;
        labObj.fSmoothness = sliderSmoothness.value;
        labObj.colEmission = imageEmissionColor.color;
        labObj.fEmissionLevel = sliderEmission.value;
        labObj.strAlbedo = dropdownAlbedo.options[dropdownAlbedo.value].text;

        labObj.isShowTrack = toggleGJEnable.isOn;
        labObj.colTrack = imageGJColor.color;
        // Track width is the slider value divided by 5, so a slider at 5 gives 1.0 and a slider at
        // 1 gives 0.2.
        labObj.fTrackWidth = SliderGJWidth.value / 5f;
        // Track time maps a slider value v to 2^(6v) - 1: v = 0 gives 0, v = 0.5 gives 7, and
        // values just below 1 approach 63. Exactly 1 is instead mapped to 300000000, far beyond
        // what the formula reaches.
        if (SliderGJTime.value == 1f)
        {
            labObj.fTrackTime = 300000000f;
        }
        else
        {
            labObj.fTrackTime = Mathf.Pow(2, SliderGJTime.value * 6) - 1;
        }
        // boolDates[0] takes the ToggleDCX state; only this index is written.
        labObj.boolDates[0] = toggleDCX.isOn;

        #endregion

        #region 向量

        // Both vector lists are emptied before they are rebuilt. Each GameObject and each
        // _NewtonVector_S script held by an entry is destroyed with DestroyImmediate, which
        // removes it at once instead of at the end of the frame.
        foreach (LabObjectNewton.VectorNewton item in labObj.vectorNewtons)
        {
            foreach (GameObject go in item.gmeVectors)
            {
                DestroyImmediate(go);
            }
            // Clearing the inner lists right after destroying keeps each entry from holding
            // references to destroyed objects.
            item.gmeVectors.Clear();
            foreach (_NewtonVector_S script in item.scripts)
            {
                DestroyImmediate(script);
            }
            item.scripts.Clear();
        }
        // vectorNewtons is left with no entries, so the toggle blocks below rebuild it from
        // nothing.
        labObj.vectorNewtons.Clear();

        // The flash list gets the same teardown as vectorNewtons.
        foreach (LabObjectNewton.VectorNewton item in labObj.vectorNewtonsFlash)
        {
            foreach (GameObject go in item.gmeVectors)
            {
                DestroyImmediate(go);
            }
            item.gmeVectors.Clear();
            foreach (_NewtonVector_S script in item.scripts)
            {
                DestroyImmediate(script);
            }
            item.scripts.Clear();
        }
        labObj.vectorNewtonsFlash.Clear();

        // Each toggle adds at most one entry, keyed by its table string in strType. The
        // GetVectorNewtonByType lookup guards against adding the same type twice, and the off
        // branch removes a matching entry if one is found. Entries are appended, so the order of
        // these blocks sets their order in vectorNewtons.
        if (ToggleVectorSD.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(21994)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(21994);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(21994)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(21994)));
            }
        }

        if (ToggleVectorSDX.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22012)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22012);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22012)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22012)));
            }
        }

        if (ToggleVectorSDY.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22032)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22032);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22032)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22032)));
            }
        }

        if (ToggleVectorSDZ.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22052)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22052);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22052)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22052)));
            }
        }

        // The same add-or-remove pattern repeats for every remaining toggle. Each block uses its
        // own table id, and the same ids appear again for the flash list further down.
        if (ToggleVectorJSD.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22072)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22072);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22072)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22072)));
            }
        }

        if (ToggleVectorJSDX.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22090)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22090);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22090)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22090)));
            }
        }

        if (ToggleVectorJSDY.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22110)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22110);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22110)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22110)));
            }
        }

        if (ToggleVectorJSDZ.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22130)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22130);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22130)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22130)));
            }
        }

        // None of these blocks reads another block's result; moving one only changes where its
        // entry lands in the list.
        if (ToggleVectorFHL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22150)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22150);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22150)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22150)));
            }
        }

        if (ToggleVectorFZL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22172)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22172);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22172)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22172)));
            }
        }

        if (ToggleVectorFZCL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22194)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22194);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22194)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22194)));
            }
        }

        if (ToggleVectorFMCL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22218)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22218);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22218)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22218)));
            }
        }

        if (ToggleVectorFDCL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22242)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22242);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22242)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22242)));
            }
        }

        if (ToggleVectorFLLZL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22266)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22266);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22266)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22266)));
            }
        }

        if (ToggleVectorFTHTL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22292)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22292);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22292)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22292)));
            }
        }

        if (ToggleVectorFSZGGL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22318)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22318);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22318)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22318)));
            }
        }

        if (ToggleVectorFRWHWL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22346)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22346);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22346)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22346)));
            }
        }

        if (ToggleVectorFWYYL.isOn)
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22374)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22374);
                labObj.vectorNewtons.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonByType(StringTable.Instance.Get(22374)) != null)
            {
                labObj.vectorNewtons.Remove(labObj.GetVectorNewtonByType(StringTable.Instance.Get(22374)));
            }
        }

        // strText is set to the raw input first. If removing every occurrence of one table string
        // leaves nothing, strText is reset to empty, so text made only of that string counts as no
        // note. Input that is already empty stays empty.
        labObj.textNoteShow.strText = InputFieldTextNoteShow_Text.text;
        string noteText = labObj.textNoteShow.strText;
        noteText = noteText.Replace(StringTable.Instance.Get(6478), string.Empty);
        if (noteText == string.Empty)
        {
            labObj.textNoteShow.strText = string.Empty;
        }
        // Position and rotation of the note are stored as Vector3 from fields that passed
        // double.TryParse above.
        labObj.textNoteShow.relatePosition = new Vector3(float.Parse(InputFieldTextNoteShow_X.text), float.Parse(InputFieldTextNoteShow_Y.text), float.Parse(InputFieldTextNoteShow_Z.text));
        labObj.textNoteShow.deg3 = new Vector3(float.Parse(InputFieldTextNoteShow_Deg_X.text), float.Parse(InputFieldTextNoteShow_Deg_Y.text), float.Parse(InputFieldTextNoteShow_Deg_Z.text));
        labObj.textNoteShow.color = imageTextNoteShow_Color.color;
        // fScale is the typed size divided by 15: size 15 gives 1.0 and size 30 gives 2.0, so the
        // allowed 5 to 100 range maps to about 0.33 to 6.67.
        labObj.textNoteShow.fScale = float.Parse(InputFieldTextNoteShow_Size.text) / 15f;

        // Enable flag, step time, alpha and dot toggle for the flash settings are copied directly.
        labObj.isFlashEnable = ToggleSZEnable.isOn;
        labObj.dFlashStepTime = double.Parse(InputFieldSZStepTime.text);
        labObj.fFlashAlpha = SliderSZAlpha.value;
        labObj.isShowFlashDot = ToggleSZDot.isOn;
        // Same mapping as the track time: v = 0.5 gives 2^3 - 1 = 7, and exactly 1 becomes
        // 300000000.
        if (SliderSZStayTime.value == 1f)
        {
            labObj.fFlashStayTime = 300000000f;
        }
        else
        {
            labObj.fFlashStayTime = Mathf.Pow(2, SliderSZStayTime.value * 6) - 1;
        }

        // Flash vectors use the same ids and the same add-or-remove pattern, but read the ToggleSZ
        // toggles, look up through GetVectorNewtonFlashByType and write vectorNewtonsFlash.
        if (ToggleSZVectorSD.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(21994)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(21994);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(21994)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(21994)));
            }
        }

        if (ToggleSZVectorSDX.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22012)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22012);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22012)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22012)));
            }
        }

        if (ToggleSZVectorSDY.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22032)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22032);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22032)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22032)));
            }
        }

        if (ToggleSZVectorSDZ.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22052)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22052);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22052)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22052)));
            }
        }

        if (ToggleSZVectorJSD.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22072)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22072);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22072)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22072)));
            }
        }

        if (ToggleSZVectorJSDX.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22090)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22090);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22090)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22090)));
            }
        }

        if (ToggleSZVectorJSDY.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22110)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22110);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22110)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22110)));
            }
        }

        if (ToggleSZVectorJSDZ.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22130)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22130);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22130)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22130)));
            }
        }

        if (ToggleSZVectorFHL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22150)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22150);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22150)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22150)));
            }
        }

        if (ToggleSZVectorFZL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22172)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22172);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22172)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22172)));
            }
        }

        if (ToggleSZVectorFZCL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22194)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22194);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22194)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22194)));
            }
        }

        if (ToggleSZVectorFMCL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22218)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22218);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22218)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22218)));
            }
        }

        if (ToggleSZVectorFDCL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22242)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22242);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22242)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22242)));
            }
        }

        if (ToggleSZVectorFLLZL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22266)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22266);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22266)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22266)));
            }
        }

        if (ToggleSZVectorFTHTL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22292)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22292);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22292)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22292)));
            }
        }

        if (ToggleSZVectorFSZGGL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22318)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22318);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22318)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22318)));
            }
        }

        if (ToggleSZVectorFRWHWL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22346)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22346);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22346)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22346)));
            }
        }

        if (ToggleSZVectorFWYYL.isOn)
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22374)) == null)
            {
                LabObjectNewton.VectorNewton vector = new LabObjectNewton.VectorNewton();
                vector.strType = StringTable.Instance.Get(22374);
                labObj.vectorNewtonsFlash.Add(vector);
            }
        }
        else
        {
            if (labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22374)) != null)
            {
                labObj.vectorNewtonsFlash.Remove(labObj.GetVectorNewtonFlashByType(StringTable.Instance.Get(22374)));
            }
        }

        #endregion

        // The flash note follows the same empty-text rule and reuses noteText from the static
        // note.
        labObj.textNoteFlash.strText = InputFieldTextNoteFlash_Text.text;
        noteText = labObj.textNoteFlash.strText;
        noteText = noteText.Replace(StringTable.Instance.Get(6478), string.Empty);
        if (noteText == string.Empty)
        {
            labObj.textNoteFlash.strText = string.Empty;
        }
        labObj.textNoteFlash.relatePosition = new Vector3(float.Parse(InputFieldTextNoteFlash_X.text), float.Parse(InputFieldTextNoteFlash_Y.text), float.Parse(InputFieldTextNoteFlash_Z.text));
        labObj.textNoteFlash.deg3 = new Vector3(float.Parse(InputFieldTextNoteFlash_Deg_X.text), float.Parse(InputFieldTextNoteFlash_Deg_Y.text), float.Parse(InputFieldTextNoteFlash_Deg_Z.text));
        labObj.textNoteFlash.color = imageTextNoteFlash_Color.color;
        labObj.textNoteFlash.fScale = float.Parse(InputFieldTextNoteFlash_Size.text) / 15f;

        // Runs only after every labObj field above has been written, so PreparObjDatasForRun works
        // on the updated values. If gmeObj has no _MovingObject, GetComponent returns null and
        // this call throws before isApplyOK is set.
        labObj.gmeObj.GetComponent<_MovingObject>().PreparObjDatasForRun();

        // The child is found by a table-string name. Its MeshRenderer material is switched between
        // opaque and transparent according to the alpha of colObject.
        GameObject childObject = Lab3D.GetChildGameObjectByName(labObj.gmeObj, StringTable.Instance.Get(25402));
        // Computed after the arc dropdown may have rewritten iNewtonType; 141 to 144 still fall
        // within this set.
        bool isArc = labObj.iNewtonType == 140 || labObj.iNewtonType == 141 || labObj.iNewtonType == 142 || labObj.iNewtonType == 143 || labObj.iNewtonType == 144;
        // Only an alpha of exactly 1 selects Opaque; any lower alpha, such as 0.99, selects
        // Transparent. Arc types skip both branches and keep their current rendering mode.
        if (labObj.colObject.a == 1f)
        {
            if (!isArc)
            {
                // Reading .material gives this renderer its own material instance in Unity, so the
                // mode change does not alter a shared material asset.
                Lab3D.SetMaterialRenderingMode(childObject.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
            }
        }
        else
        {
            if (!isArc)
            {
                Lab3D.SetMaterialRenderingMode(childObject.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
            }
        }

        // Constraints are rebuilt from scratch: they are reset to None, then each disabled axis
        // ORs in its freeze flag. With X translation and Z rotation disabled, the result is
        // FreezePositionX | FreezeRotationZ, and re-enabling an axis later clears its flag through
        // the reset. The whole step is skipped when labObj.rigidbody is null.
        if (labObj.rigidbody != null)
        {
            // Resetting first matters because the ORs below only add flags and never remove them.
            labObj.rigidbody.constraints = RigidbodyConstraints.None;
            if (!labObj.isEnableTranslation_X)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezePositionX;
            }
            if (!labObj.isEnableTranslation_Y)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezePositionY;
            }
            if (!labObj.isEnableTranslation_Z)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezePositionZ;
            }
            if (!labObj.isEnableRotate_X)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezeRotationX;
            }
            if (!labObj.isEnableRotate_Y)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezeRotationY;
            }
            if (!labObj.isEnableRotate_Z)
            {
                labObj.rigidbody.constraints = labObj.rigidbody.constraints | RigidbodyConstraints.FreezeRotationZ;
            }
        }

        // Unity's SendMessage calls the method named by this table string on every MonoBehaviour
        // attached to gmeObj. With the default options, it reports an error if no component has
        // such a method.
        labObj.gmeObj.SendMessage(StringTable.Instance.Get(25420));
        // Both NewtonCommon flags are raised only on a complete apply; any early return leaves
        // them as they were.
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
        // Set only here, after everything above succeeded. An exception in any earlier step leaves
        // it false.
        isApplyOK = true;

        // NewtonCommon.iNeedPreComputeByApplyButton is set to 2 only when Lab3D.iPlayStation is 0;
        // for any other value it is left unchanged.
        if (Lab3D.iPlayStation == 0)
        {
            NewtonCommon.iNeedPreComputeByApplyButton = 2;
        }
    }
}
