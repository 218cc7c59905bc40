/*
 * Computes a per-row ratio between two parallel input groups and writes it to a label in a third
 * group. Each field's parent is a row named by its index, and the rows' groups sit under a shared
 * container. Container children 1 and 2 hold the two input groups and child 3 holds the result
 * labels. After a result is written, the index of the first still-empty label is stored on
 * phy_chu_090.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_chu_090_OnEndEditor : MonoBehaviour {

    void Start()
    {
        GetComponent<InputField>().onEndEdit.AddListener(OnEndEditor);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEndEditor(string s)
    {
        if (transform.parent.parent.name == "天津消毒柠檬片500g")
        {
            // Only computes once the matching row in the other group is filled. Both branches
            // yield (first-group value / 100) / (ParamGroup2 value), so 50 and 5 give 0.1, and a
            // zero divisor prints Infinity.
            if (transform.parent.parent.parent.GetChild(2).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text != string.Empty)
            {
                float j = float.Parse(s) / 100f;
                float k = float.Parse(transform.parent.parent.parent.GetChild(2).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text);
                transform.parent.parent.parent.GetChild(3).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("雾量(L/min): {0} /亩", (j / k));
                UpdateCeLiangNum();
            }
        }
        else if (transform.parent.parent.name == "ParamGroup2")
        {
            if (transform.parent.parent.parent.GetChild(1).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text != string.Empty)
            {
                float k = float.Parse(s);
                float i = (float.Parse(transform.parent.parent.parent.GetChild(1).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetComponent<InputField>().text) / 100f);
                transform.parent.parent.parent.GetChild(3).GetChild(int.Parse(transform.parent.name)).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("雾量(L/min): {0} /亩", (i / k));
                UpdateCeLiangNum();
            }
        }
    }

    public void UpdateCeLiangNum()
    {
        // Leaves ceLiangNum unchanged when no label is empty.
        int i = 0;
        for(; i < this.transform.parent.parent.parent.GetChild(3).childCount; i++)
        {
            if(this.transform.parent.parent.parent.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
            {
                phy_chu_090.instance.ceLiangNum = i;
                break;
            }
        }
    }
}
