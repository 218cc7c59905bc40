/*
 * Lets the user edit a lab program's variables and statements in two input fields and writes them
 * back into LabProgram's shared static lists. Start fills the variable field from LabProgram.BLs
 * and the program field from strCXs_tmp, then shows a message box if LabProgram.hasError is set.
 * Update remembers the caret while the program field has focus, so the insert button and dropdowns
 * splice text at that spot. Apply checks every variable line before changing anything, replaces
 * the editable variables, stores the lines and copies them to a button event or to CXs[0]. OK runs
 * Apply and closes the panel only when Apply reached its end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _PanelProgramEditor_S : MonoBehaviour
{
    public GameObject gmeContentProgram;
    public GameObject gmeContentBL;

    public Text textTitle;
    public InputField inputFieldProgram;
    public InputField inputFiledBL;
    public Text textInputFieldProgram;
    public Text textInputFieldBL;
    public Dropdown dropDownMath;
    public Dropdown dropDownFunction;

    /// <summary>
    /// Caret index in the program field as of the last frame it had focus; clicking a button or
    /// dropdown takes focus away, so inserts use this stored value.
    /// </summary>
    int caretPosition;
    /// <summary>
    /// When not empty, Apply copies the program into this button's event list chosen by strCXType;
    /// when empty it goes to CXs[0].
    /// </summary>
    public string strCXObjectName;
    public string strCXType;

    /// <summary>
    /// Becomes true only at the very end of Apply, so any early return leaves it false for
    /// OnButtonOKClick.
    /// </summary>
    bool isApplyOK = false;

    // Start is called before the first frame update
    void Start()
    {
        #region Set Up Window 

        gameObject.name = "panelProgramEditor";

        gmeContentProgram.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        gmeContentBL.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        #endregion

        // Variables are written back as one "name=value" line each, the same form Apply parses;
        // entries whose name contains "_ThisObjectName" are hidden here and also kept untouched by
        // Apply.
        inputFiledBL.text = string.Empty;
        foreach (var bl in LabProgram.BLs)
        {
            if (bl.name.IndexOf("_ThisObjectName") != -1)
                continue;
            inputFiledBL.text = inputFiledBL.text + bl.name + "=" + bl.strInitValue + '\n';
        }

        // show value
        if (LabProgram.strCXs_tmp.Count != 1 || LabProgram.strCXs_tmp[0] != string.Empty)
        {
            inputFieldProgram.text = string.Empty;

            for (int i = 0; i < LabProgram.strCXs_tmp.Count; i++)
                inputFieldProgram.text = inputFieldProgram.text + LabProgram.strCXs_tmp[i] + '\n';
        }

        if (LabProgram.hasError == false)
            return;

        string strErrorType = string.Empty;
        int nErrorType = LabProgram.errortype;
        // Only codes 2, 5, 30 and 31 get a description; any other code leaves strErrorType empty.
        switch (nErrorType)
        {
            case 2:
                strErrorType = VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_111"); // "Token's length < 0"
                break;
            case 5:
                strErrorType = VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_113"); // "Initial value is null."
                break;
            case 30:
                strErrorType = VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_112"); // "Formula's length < 0"
                break;
            case 31:
                strErrorType = VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_114"); // "Didn't return the '}'"
                break;
        }

        // The stored errorhs is shown one higher, so a value of 0 appears as 1.
        Lab3D.ShowMessageBox(VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_110"),
            VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_115") + (LabProgram.errorhs + 1).ToString() + VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_116") + strErrorType,
            0, null);
    }

    // Update is called once per frame
    void Update()
    {
        if (inputFieldProgram.isFocused == true)
            caretPosition = inputFieldProgram.caretPosition;
    }

    public void OnInputFieldProgramChanged()
    {

    }

    public void OnInputFieldBLChanged()
    {

    }

    public void OnButtonIfClick()
    {
        // Inserts "_if()" at the stored caret and advances it by 4, past "_if(": text "ab" with
        // caret 1 becomes "a_if()b" with caret 5, between the parentheses. Only the stored value
        // moves, not the field's visible caret.
        inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + "_if()" + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
        caretPosition += 4;
    }
    
    public void OnDropdownMathChanged()
    {
        // Option 0 inserts nothing; any other option's text is inserted at the caret, which then
        // moves past it.
        if (dropDownMath.value == 0)
            return;

        inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + dropDownMath.options[dropDownMath.value].text + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
        caretPosition += dropDownMath.options[dropDownMath.value].text.Length;
    }

    public void OnDropdownFunctionChanged()
    {
        if (dropDownFunction.value == 0)
            return;

        inputFieldProgram.text = inputFieldProgram.text.Substring(0, caretPosition) + dropDownFunction.options[dropDownFunction.value].text + inputFieldProgram.text.Substring(caretPosition, inputFieldProgram.text.Length - caretPosition);
        caretPosition += dropDownFunction.options[dropDownFunction.value].text.Length;
    }

    public void OnButtonApplyClick()
    {
        // Reset first so that any failed check below leaves OK from closing the panel.
        isApplyOK = false;

        #region Initial BLs

        // Carriage returns are stripped so Windows line endings don't end up inside names or
        // values.
        string strBL = inputFiledBL.text.Replace("\r", string.Empty);

        List<string> names = new List<string>();
        List<float> values = new List<float>();

        string[] strs = strBL.Split(new char[] { '\n' });
        for (int i = 0; i < strs.Length; i++)
        {
            strs[i] = strs[i].Replace("\r", string.Empty);
            if (strs[i] == string.Empty)
                continue;

            // A line with no '=' or starting with '=' has no name; Apply stops here before BLs or
            // the program have been changed.
            if (strs[i].IndexOf("=") == -1 || strs[i].IndexOf("=") == 0)
            {
                Lab3D.ShowMessageBox(VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_110"),
                    "A variable must be written as name=value.",
                    0, inputFiledBL);
                return;
            }

            #region Get name and value

            // The line is split at its first '=': "x=3=4" gives name "x" and value "3=4", which
            // then fails the number check.
            string strName = strs[i].Substring(0, strs[i].IndexOf("="));
            string strValue = strs[i].Substring(strs[i].IndexOf("=") + 1, strs[i].Length - strs[i].IndexOf("=") - 1);
            float fValue;

            #endregion

            #region Check Format

            // Check name
            if (LabProgram.IsBL(strName, inputFiledBL) == false)
                return;

            // Check value: True and False are read as 1 and 0, as the interpreter reads them.
            if (float.TryParse(strValue == "True" || strValue == "true" ? "1" : strValue == "False" || strValue == "false" ? "0" : strValue, out fValue) == false)
            {
                Lab3D.ShowMessageBox(VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_110"),
                    VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_117") + strName + VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_119"),
                    0, inputFiledBL);
                return;
            }

            // Check the same name
            foreach (var name in names)
            {
                // Names are compared with those of earlier lines, so the second line using a name
                // is rejected.
                if (name == strName)
                {
                    Lab3D.ShowMessageBox(VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_110"),
                        VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_117") + strName + VIDE_Data.Localization.RunningLocalized.GetText("lab_programsyntax_118"),
                        0, inputFiledBL);
                    return;
                }
            }

            #endregion

            #region Convert 

            names.Add(strName);
            values.Add(fValue);

            #endregion
        }

        // Removes every variable except those containing "_ThisObjectName"; i-- makes the element
        // that shifted into slot i get checked too.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.IndexOf("_ThisObjectName") == -1)
            {
                LabProgram.BLs.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < names.Count; i++)
        {
            LabProgram.BL bl = new LabProgram.BL();
            bl.name = names[i];
            // The parsed float's text is stored, so "true" is saved as "1" and "2.50" as "2.5";
            // the current value restarts at that initial value.
            bl.strInitValue = values[i].ToString();
            bl.strValue = bl.strInitValue;

            LabProgram.BLs.Add(bl);
        }

        #endregion

        #region Initial Programs

        // Reached only after every variable line passed, so a rejected variable leaves the stored
        // program unchanged.
        LabProgram.strCXs_tmp.Clear();

        string[] strCXs = inputFieldProgram.text.Split(new char[] { '\n' });
        for (int i = 0; i < strCXs.Length; i++)
        {
            strCXs[i] = strCXs[i].Replace("\r", string.Empty);
            // Blank lines inside the program are kept; only a final empty piece left by a trailing
            // newline is dropped.
            if (i != strCXs.Length - 1 || strCXs[i] != string.Empty)
                LabProgram.strCXs_tmp.Add(strCXs[i]);
        }

        #endregion

        #region Initial Events

        if (strCXObjectName != string.Empty)
        {
            // The cast gives null both when no object has this name and when it is not a
            // LabObject2DButton, so both cases log the same error.
            LabObject2DButton labObj = Lab3D.FindLabObjectByName(strCXObjectName) as LabObject2DButton;
            if (labObj != null)
            {
                // The event type is matched ignoring case; each branch replaces that event's list
                // with a copy of strCXs_tmp. An unknown type only logs an error, and Apply still
                // finishes as successful.
                if (string.Equals(strCXType, "Click", System.StringComparison.OrdinalIgnoreCase))
                {
                    labObj.strCXs_Click.Clear();

                    for (int i = 0; i < LabProgram.strCXs_tmp.Count; i++)
                        labObj.strCXs_Click.Add(LabProgram.strCXs_tmp[i]);
                }
                else if (string.Equals(strCXType, "Down", System.StringComparison.OrdinalIgnoreCase))
                {
                    labObj.strCXs_Down.Clear();

                    for (int i = 0; i < LabProgram.strCXs_tmp.Count; i++)
                        labObj.strCXs_Down.Add(LabProgram.strCXs_tmp[i]);
                }
                else if (string.Equals(strCXType, "Up", System.StringComparison.OrdinalIgnoreCase))
                {
                    labObj.strCXs_Up.Clear();

                    for (int i = 0; i < LabProgram.strCXs_tmp.Count; i++)
                        labObj.strCXs_Up.Add(LabProgram.strCXs_tmp[i]);
                }
                else
                {
                    Debug.LogError("Unknown event type.");
                }
            }
            else
            {
                Debug.LogError("The event object is not a button.");
            }
        }
        else
        {
            LabProgram.CXs[0].cxs.Clear();

            for (int i = 0; i < LabProgram.strCXs_tmp.Count; i++)
                LabProgram.CXs[0].cxs.Add(LabProgram.strCXs_tmp[i]);
        }

        #endregion

        // Cleared so that reopening the editor does not show the old syntax error again.
        LabProgram.hasError = false;
        isApplyOK = true;
    }

    public void OnDestroy()
    {
        // Also cleared when the panel closes without a successful Apply.
        LabProgram.hasError = false;
    }

    public void OnButtonOKClick()
    {
        OnButtonApplyClick();

        // If Apply stopped at a check, the panel stays open beside the message box.
        if (isApplyOK == true)
            Destroy(gameObject);
    }
}
