using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the recorded behaviours that belong to the selected object. A behaviour belongs to it when
/// the part of its name before the first separator (':', '.' or '_', as objects name their variables)
/// equals the object's showName.
/// </summary>
public class _ProgramObjBLSetting_S : MonoBehaviour {

    public Text textTitle;


    public LabObject labObj;

    static readonly char[] separators = { ':', '.', '_' };

    public GameObject gmeTableContent;  //the content of Scroll View  
    // Use this for initialization
    void Awake()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            Destroy(gmeTableContent.transform.GetChild(i).gameObject);
        }
    }
    void Start()
    {
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj != null)
        {
            textTitle.text = labObj.showName + ":的编辑";
        }
        GameObject objIns = null; // ....store the label
        int count = 0;
        //Load
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Names without a separator have no owner prefix. Skipping them also keeps IndexOfAny
            // from returning -1 to Substring.
            if (LabProgram.BLs[i].name.IndexOfAny(separators) == -1)
            {
                continue;
            }
	    // For example, "Lamp:Move", "Fuse.R" and "Ball_x" give "Lamp", "Fuse" and "Ball".
	    string TempLabName = LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOfAny(separators));
            if (TempLabName == labObj.showName)
            {
                //set label
                objIns = Object.Instantiate(Resources.Load("_ProgramObjBL_S"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                objIns.transform.SetParent(gmeTableContent.transform);
                objIns.transform.localPosition = new Vector3(objIns.transform.localPosition.x, objIns.transform.localPosition.y, 0);
                objIns.transform.localScale = new Vector3(1, 1, 1);
                //set the name Text
                Lab3D.GetChildGameObjectByName(objIns, "TextBL").GetComponent<Text>().text = LabProgram.BLs[i].name;
                Lab3D.GetChildGameObjectByName(objIns, "TextBLNote").GetComponent<Text>().text = LabProgram.BLs[i].strNote;
                count++;
            }
        }
        // Only the last row added gets the half-transparent image tint.
        if (objIns != null)
        {
            Lab3D.GetChildGameObjectByName(objIns, "Image").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        //设置面板大小
        RectTransform RectPosY = gmeTableContent.GetComponent<RectTransform>();
        // Each row takes 25 units of height, so 4 rows give a content height of 100.
        RectPosY.sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 25 * count);
    }
}
