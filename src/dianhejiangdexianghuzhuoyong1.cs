/*
 * Drives one rod that, when touched by an object with a set name, hands itself to mcbang and hides
 * its own charge display, then plays back a short series of charge transfers. Start collects the
 * charge children of three parents into paired lists, decides the glass-rod role from the object's
 * name, and shuffles numArray. OnTriggerEnter sets b and isFirstResetPos. Update then starts up to
 * six charges, one every 0.2 s, through mocadianhe037. When mcbang is later deactivated, Update
 * puts the rod back at gmeResetPos and sets isAlldianhe, which stops any further starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class dianhejiangdexianghuzhuoyong1 : MonoBehaviour
{
    public GameObject Sichou;

    public GameObject MaoPi;

    public mochabangzi mcbang;

    public GameObject blb;

    public Material sc;

    public Material ml;

    public bool b;

    public bool bb;

    public GameObject gmeResetPos;

    private bool isFirstResetPos;

    public GameObject pointMiddle;

    public bool isAlldianhe;

    public float perTime;

    public float Dis;

    private bool IsBoLiBang;

    private int num;

    /// <summary>
    /// Start overwrites this with 0..n-1 and shuffles it, which gives the order in which
    /// ListGmeRealFu entries are chosen. It needs at least six entries for Update's six starts.
    /// </summary>
    public int[] numArray;

    public GameObject gmeDianHeParent;

    public GameObject gmeDianHeParentReal;

    public GameObject gmeDianHeParentMaoPi;

    public List<GameObject> ListGmeSelfZheng;

    public List<GameObject> ListGmeSelfFu;

    public List<GameObject> ListGmeRealZheng;

    public List<MeshRenderer> ListGmeRealFu;

    public List<GameObject> ListGmeMaoPiZheng;

    public List<MeshRenderer> ListGmeMaoPiFu;

    private float[] l;

    private void Start()
    {
        int i = 0;
        for (; i < numArray.Length; i++)
        {
            numArray[i] = i;
        }
        // Each child of these parents must have at least two children. Child 0 goes into the Zheng
        // list and child 1 into the Fu list, so entries at the same index in a Zheng and Fu pair
        // are siblings.
        foreach (Transform item in gmeDianHeParent.transform)
        {
            ListGmeSelfZheng.Add(item.GetChild(0).gameObject);
            ListGmeSelfFu.Add(item.GetChild(1).gameObject);
        }
        foreach (Transform tranRealDianHe in gmeDianHeParentReal.transform)
        {
            ListGmeRealFu.Add(tranRealDianHe.GetChild(1).GetComponent<MeshRenderer>());
            ListGmeRealZheng.Add(tranRealDianHe.GetChild(0).gameObject);
        }
        // The MaoPi parent is optional. The non-glass branch of Update indexes ListGmeMaoPiFu, so
        // that branch relies on this parent being set.
        if (gmeDianHeParentMaoPi != null)
        {
            foreach (Transform tranMaoPiDianHe in gmeDianHeParentMaoPi.transform)
            {
                ListGmeMaoPiFu.Add(tranMaoPiDianHe.GetChild(1).GetComponent<MeshRenderer>());
                ListGmeMaoPiZheng.Add(tranMaoPiDianHe.GetChild(0).gameObject);
            }
        }
        // Two names turn on the glass-rod role and a third turns it off. Any other name leaves
        // IsBoLiBang at false.
        if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37640))
        {
            IsBoLiBang = true;
        }
        else if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37662))
        {
            IsBoLiBang = true;
        }
        if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37684))
        {
            IsBoLiBang = false;
        }
        // Example: with four entries, numArray is [0,1,2,3] before this call and some reordering
        // of those values after it.
        Shuffle(numArray);
    }

    private void Update()
    {
        // This runs once after a trigger has set isFirstResetPos and mcbang has since been
        // deactivated. It undoes the hand-over by restoring the renderer, the position and the
        // charge parent.
        if (!mcbang.gameObject.activeSelf && isFirstResetPos)
        {
            base.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            base.transform.position = gmeResetPos.transform.position;
            gmeDianHeParent.SetActive(true);
            isFirstResetPos = false;
            isAlldianhe = true;
            perTime = 0.2f;
            // The glass rod keeps its negative charges hidden. Otherwise the phy_chu_037_S
            // singleton's IsShow decides whether the parent shows.
            if (IsBoLiBang)
            {
                int i = 0;
                for (; i < ListGmeSelfFu.Count; i++)
                {
                    ListGmeSelfFu[i].SetActive(false);
                }
            }
            else
            {
                gmeDianHeParent.SetActive(phy_chu_037_S.instance.IsShow);
            }
        }
        // Charges are started only after a trigger has set b, before the reset above sets
        // isAlldianhe, and for at most six charges.
        if (!b || isAlldianhe || num >= 6)
        {
            return;
        }
        perTime -= Time.deltaTime;
        // The first start waits for whatever perTime began at. Each start reloads it to 0.2, so
        // the six starts span about 1.0 s from first to last.
        if (perTime <= 0f)
        {
            perTime = 0.2f;
            if (IsBoLiBang)
            {
                // The real charge chosen through the shuffled index starts at a random point
                // within ±0.02 of pointMiddle on x and z, keeping its y. For example, a middle at
                // (1, 0.5, 2) gives x in [0.98, 1.02] and z in [1.98, 2.02].
                ListGmeRealFu[numArray[num]].GetComponent<mocadianhe037>().onStart(new Vector3(Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
            }
            else
            {
                // The num-th MaoPi charge is paired in order with a shuffled real charge, which is
                // passed as its transform.
                ListGmeMaoPiFu[num].GetComponent<mocadianhe037>().onStart2(ListGmeRealFu[numArray[num]].transform);
            }
            num++;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // A glass rod ignores triggers while scriptsXiangJiaoBang's mcbang is active, and the
        // other role ignores them while scriptsBoLiBang1's is. Both ignore triggers while their
        // own mcbang is active.
        if (mcbang.gameObject.activeSelf)
        {
            return;
        }
        if (IsBoLiBang && phy_chu_037_S.instance.scriptsXiangJiaoBang.mcbang.gameObject.activeSelf)
        {
            return;
        }
        if (!IsBoLiBang && phy_chu_037_S.instance.scriptsBoLiBang1.mcbang.gameObject.activeSelf)
        {
            return;
        }
        if (!(other.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37624)))
        {
            return;
        }
        base.gameObject.layer = 0;
        ShowLine.UseObj = null;
        // A non-glass rod whose name matches the 37706 lookup also enters this block. The
        // !IsBoLiBang block that follows then overrides Sichou and MaoPi, so the order of these
        // two blocks decides which of the two ends up active.
        if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37706) || IsBoLiBang)
        {
            b = true;
            isFirstResetPos = true;
            Sichou.SetActive(true);
            MaoPi.SetActive(false);
            // Each glass-rod name turns on one named child of mcbang and turns off the other.
            if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37640))
            {
                mcbang.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37726)).gameObject.SetActive(true);
                mcbang.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37736)).gameObject.SetActive(false);
            }
            if (transform.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37662))
            {
                mcbang.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37736)).gameObject.SetActive(true);
                mcbang.transform.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(37726)).gameObject.SetActive(false);
            }
        }
        if (!IsBoLiBang)
        {
            isFirstResetPos = true;
            Sichou.SetActive(false);
            MaoPi.SetActive(true);
        }
        // mcbang gets the hand-over time and this rod as bangbang. The rod then hides its first
        // child's renderer and its charge parent until Update restores them.
        mcbang.timetmp = Time.realtimeSinceStartup;
        mcbang.gameObject.SetActive(true);
        mcbang.bangbang = base.transform;
        base.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
        gmeDianHeParent.SetActive(false);
        b = true;
    }

    /// <summary>
    /// Each position is swapped with a random index drawn from the whole array, where the integer
    /// Random.Range excludes its upper bound. Swaps keep the values a permutation, so Update's
    /// picks are distinct indices. An empty array is left as is.
    /// </summary>
    private void Shuffle(int[] intArray)
    {
        for (int i = 0; i < intArray.Length; i++)
        {
            int iTemp = intArray[i];
            int iRandomIndex = Random.Range(0, intArray.Length);
            intArray[i] = intArray[iRandomIndex];
            intArray[iRandomIndex] = iTemp;
        }
    }
}
