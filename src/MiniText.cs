/*
 * Editor helper run from the context menu. It destroys the previously made copies, then creates
 * count copies of gmeSphere as children scattered around this object and colours the first
 * RedCount red and the rest blue.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniText : MonoBehaviour
{
    //骨架
    public GameObject gmeSphere;
    public List<GameObject> ListSphere;
    public float count;
    public float BigR;
    public float SmallR;
    public Material matRed;
    public Material matBlue;
    public float RedCount;
    public float scale;

    void Start()
    {
    }

    [ContextMenu("CreateSphere")]
    public void CreateSphere()
    {
        for (int i = 0; i < ListSphere.Count; i++)
        {
            DestroyImmediate(ListSphere[i].gameObject);
        }
        ListSphere.Clear();
        for (int j = 0; j < count; j++)
        {
            GameObject materialcolor = Instantiate(gmeSphere);
            materialcolor.transform.parent = transform;
            Vector3 pos = Random.insideUnitSphere * BigR;
            //向量归一化乘以半径 再加上内层半径 得出的就是表面上的任意一个点坐标了
            Vector3 posZheng = pos.normalized * (SmallR + pos.magnitude);
            materialcolor.transform.localPosition = posZheng;
            materialcolor.transform.localScale = Vector3.one * scale;
            ListSphere.Add(materialcolor);
            // With count 10 and RedCount 4, copies 0 to 3 are red and 4 to 9 are blue.
            if (j < RedCount)
            {
                materialcolor.GetComponent<MeshRenderer>().material = matRed;
            }
            else
            {
                materialcolor.GetComponent<MeshRenderer>().material = matBlue;
            }
        }
    }
}
