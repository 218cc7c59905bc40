/*
 * Ties a UI InputField to a named variable in LabProgram.BLs: while unfocused, Update rewrites the
 * text from the variable each frame, and OnEndEdit parses the edited text and may write it back.
 * Lab3D.strFocus holds this object's name during focus and is cleared when editing ends.
 */
using UnityEngine;

using UnityEngine.UI;


using System;

public class _Panel2DText_InputFieldSource_S : MonoBehaviour
{
    public string strBLName;
    public InputField inputField;

    void Start()
    {
        inputField = gameObject.GetComponent<InputField>();
    }


    void Update()
    {
        // When unfocused, the text is refreshed from the variable every frame; a value that isn't
        // numeric is shown as it is.
        if (!inputField.isFocused)
        {
            int iNB = LabProgram.NameToIndex(strBLName);
            float fValue;
            if (iNB != -1)
                inputField.text = float.TryParse(LabProgram.BLs[iNB].strValue, out fValue) ? fValue.ToString(Lab3D.strNumberRule) : LabProgram.BLs[iNB].strValue;
        }
        else
        {
            Lab3D.strFocus = gameObject.name;
        }
    }

    public void OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnEndEdit()
    {
        int iNB = LabProgram.NameToIndex(strBLName);

        float fTemp;
        // Text that isn't a number changes nothing, and the next unfocused Update restores the
        // variable's value.
        if (float.TryParse(inputField.text, out fTemp))
        {
            if (iNB != -1)
            {
                if (LabProgram.BLs[iNB].strType != "float")
                {
                    LabProgram.BLs[iNB].strValue = fTemp.ToString(Lab3D.strNumberRule);

                    // A name such as "Lamp:On" is split at its first colon: "Lamp" finds the
                    // object by show name and "On" is sent to it as the OnLabProcessOver message.
                    int iColon = LabProgram.BLs[iNB].name.IndexOf(":");
                    if (iColon != -1)
                    {
                        LabObject obj = Lab3D.FindLabObjectByShowName(LabProgram.BLs[iNB].name.Substring(0, iColon));

                        if (obj != null)
                        {
                            string strMsg = LabProgram.BLs[iNB].name.Substring(iColon + 1, LabProgram.BLs[iNB].name.Length - iColon - 1);
                            // The new value goes into strValue_tmp before SendMessage so the
                            // receiving handler can read it.
                            LabProgram.strValue_tmp = LabProgram.BLs[iNB].strValue;
                            obj.gmeObj.SendMessage("OnLabProcessOver", strMsg);
                        }
                    }
                }
            }
        }

        Lab3D.strFocus = string.Empty;
    }
}
