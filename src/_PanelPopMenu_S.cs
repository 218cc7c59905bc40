/*
 * Rebuilds a pop-up menu panel from the menu data of the attached labObj. ReSetRect clears the
 * panel's children and instantiates one Resources prefab for each entry whose state is 1, 2 or 3,
 * parenting it under this transform when iShowType is 1 or 2. It then sizes the panel's
 * RectTransform by iShowType. Entries with any other state are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelPopMenu_S : MonoBehaviour
{

    public LabObject labObj;

    RectTransform RT;

    public void ReSetRect()
    {
        // Nothing is cleared or rebuilt while labObj is unassigned.
        if (labObj == null) return;

        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }


        GameObject gme = null;
        // iMenuState and strMenu are indexed up to iCount, so both must hold at least iCount
        // entries.
        for (int i = 0; i < labObj.labMenu.iCount; i++)
        {
            if (labObj.labMenu.iMenuState[i] == 1)
            {
                gme = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
            }
            else if (labObj.labMenu.iMenuState[i] == 2)
            {
                gme = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
            }
            else if (labObj.labMenu.iMenuState[i] == 3)
            {
                gme = (GameObject)Instantiate(Resources.Load(labObj.labMenu.strMenu[i]), Vector3.zero, Quaternion.identity);
            }
            else continue;

            // When iShowType is neither 1 nor 2, the new instance is not parented and stays at the
            // scene root.
            if (labObj.labMenu.iShowType == 1)
            {
                gme.transform.localScale = new Vector3(1, 1, 1);

                gme.transform.SetParent(transform);

                // Zeroing local z after parenting keeps the item flat in the panel's plane.
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
            }
            else if (labObj.labMenu.iShowType == 2)
            {
                gme.transform.localScale = new Vector3(1, 1, 1);

                gme.transform.SetParent(transform);
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
            }
        }


        RT = gameObject.GetComponent<RectTransform>();
        // Type 1 sizes a grid from the count of shown entries. For example, 3 entries give 150x50,
        // 6 give 200x100 and 10 give 200x150. With 13 or more, the size is left unchanged.
        if (labObj.labMenu.iShowType == 1)
        {
            int count = 0;
            for (int i = 0; i < labObj.labMenu.iCount; i++)
            {
                if (labObj.labMenu.iMenuState[i] < 1 || labObj.labMenu.iMenuState[i] > 3) continue;
                count++;
            }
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
        else if (labObj.labMenu.iShowType == 2)
        {
            RT = gameObject.GetComponent<RectTransform>();
            // The height uses iCount, so skipped entries still add height. For example, iCount 5
            // gives 200x150.
            RT.sizeDelta = new Vector2(200, 30 * labObj.labMenu.iCount);
        }
    }
}
