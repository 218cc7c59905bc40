/*
 * Rebuilds a UI panel's children from the menu data on labObj. It destroys the current children,
 * then instantiates one Resources prefab for each menu entry whose state matches the show type.
 * Finally it resizes the panel's RectTransform by how many prefabs it created.
 */
using UnityEngine;

public class Canvas3Script : MonoBehaviour
{
    public bool IsRerect = false;
    public LabObject labObj;
    RectTransform RT;
    public void Rerect()
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays stable during this
            // loop. The new items coexist with the old ones until then.
            Destroy(gameObject.transform.GetChild(i).gameObject);
        }
        int count = 0;
        // With no labObj, count stays 0 and the panel width becomes 0.
        if (labObj != null)
        {
            for (int i = 0; i < labObj.labMenu.iCount; i++)
            {
                // Show type 1 keeps entries in state 1 or 3, and type 2 keeps states 1 or 2. Any
                // other type creates nothing.
                if (labObj.labMenu.iShowType == 1)
                {
                    if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 3)
                    {
                        GameObject obj = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
                        // SetParent keeps the world transform by default, so scale, rotation and z
                        // are reset in local space afterward.
                        obj.transform.SetParent(this.transform);
                        obj.transform.localScale = new Vector3(1, 1, 1);
                        obj.GetComponent<RectTransform>().transform.localRotation = Quaternion.identity;
                        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);
                        count++;
                    }
                }
                else if (labObj.labMenu.iShowType == 2)
                {
                    if (labObj.labMenu.iMenuState[i] == 1 || labObj.labMenu.iMenuState[i] == 2)
                    {
                        GameObject ImageObj = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
                        ImageObj.transform.SetParent(this.transform);
                        ImageObj.transform.localScale = new Vector3(1, 1, 1);
                        ImageObj.GetComponent<RectTransform>().transform.localRotation = Quaternion.identity;
                        ImageObj.transform.localPosition = new Vector3(ImageObj.transform.localPosition.x, ImageObj.transform.localPosition.y, 0);
                        count++;
                    }
                }
            }
        }
        RT = gameObject.GetComponent<RectTransform>();
        // Up to four items use one 50-unit row, so 3 items give 150x50. Five to eight items give
        // 200x100, and nine to twelve give 200x150. Above twelve, the size is left unchanged.
        if (count <= 4)
        {
            RT.sizeDelta = new Vector2(50 * count, 50);
        }
        else if (count <= 8)
        {
            RT.sizeDelta = new Vector2(200, 100);
        }
        else if (count <= 12)
        {
            RT.sizeDelta = new Vector2(200, 150);
        }
    }
}
