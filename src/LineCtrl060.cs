/*
 * Places six control points of a CurvySpline along rays cast from six scene anchors, and moves
 * arrow markers along the spline's cloned path. Start puts every point at its inspector distance,
 * links the spline to the clone builder chosen by sibling index, and creates the arrows. Update
 * makes points 3 to 5 follow where ray 4 meets a named water collider, or drops them to fixed
 * heights when the distance is too short or the shared miduyuwendu.isAllow switch is off.
 * FixedUpdate rebuilds the arrows whenever the clone path's child count changes, then steps each
 * arrow forward.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineCtrl060 : MonoBehaviour
{
    /// <summary>
    /// Rays start at the anchors GameObject00 to GameObject05 and all share one direction derived
    /// from RotateAngle.
    /// </summary>
    Ray ray0;
    Ray ray1;
    Ray ray2;
    Ray ray3;
    Ray ray4;
    Ray ray5;
    RaycastHit hit;

    /// <summary>
    /// Distances along ray0 to ray5 at which Start places CubeA_00 to CubeA_05.
    /// </summary>
    public float dis0;
    public float dis1;
    public float dis2;
    public float dis3;
    public float dis4;
    public float dis5;
    /// <summary>
    /// Start overwrites both values with 0.06 and 0.01, whatever the inspector holds.
    /// </summary>
    public float minDis;
    public float maxDis;

    GameObject gmeCP000;
    GameObject gmeCP001;
    GameObject gmeCP002;
    GameObject gmeCP003;
    GameObject gmeCP004;
    GameObject gmeCP005;

    GameObject Gme0;
    GameObject Gme1;
    GameObject Gme2;
    GameObject Gme3;
    GameObject Gme4;
    GameObject Gme5;

    public GameObject gmeInFengCheLeft;
    public GameObject gmeInFengCheRight;
    public float RotateAngle;
    Material selfMaterial;
    public bool isLeft = false;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        int i = 0;
        // Finds this object's index among its siblings by name, keeping the last match if names
        // repeat; the index picks the matching child under both miduyuwendu parents.
        foreach (Transform item in this.transform.parent)
        {
            if (item.name == this.transform.name) childIndex = i;
            i++;
        }

        gmeCP000 = this.transform.Find("CubeA_00").gameObject;
        gmeCP001 = this.transform.Find("CubeA_01").gameObject;
        gmeCP002 = this.transform.Find("CubeA_02").gameObject;
        gmeCP003 = this.transform.Find("CubeA_03").gameObject;
        gmeCP004 = this.transform.Find("CubeA_04").gameObject;
        gmeCP005 = this.transform.Find("CubeA_05").gameObject;

        Gme0 = GameObject.Find("GameObject00");
        Gme1 = GameObject.Find("GameObject01");
        Gme2 = GameObject.Find("GameObject02");
        Gme3 = GameObject.Find("GameObject03");
        Gme4 = GameObject.Find("GameObject04");
        Gme5 = GameObject.Find("GameObject05");

        // The direction is Vector3.right turned RotateAngle degrees toward Vector3.left, and a
        // magnitude delta of 0 keeps it at unit length, so GetPoint distances are world units;
        // RotateAngle 0 gives plain right.
        ray0 = new Ray(Gme0.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0)); //角度
        gmeCP000.transform.position = ray0.GetPoint(dis0);
        ray1 = new Ray(Gme1.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP001.transform.position = ray1.GetPoint(dis1);
        ray2 = new Ray(Gme2.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP002.transform.position = ray2.GetPoint(dis2);
        ray3 = new Ray(Gme3.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP003.transform.position = ray3.GetPoint(dis3);
        ray4 = new Ray(Gme4.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP004.transform.position = ray4.GetPoint(dis4);
        ray5 = new Ray(Gme5.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP005.transform.position = ray5.GetPoint(dis5);

        maxDis = Mathf.Abs(0.06f);
        minDis = Mathf.Abs(0.01f);

        // Seeds the marker 0.06 along ray 4, which Update measures until a water hit moves it.
        gmeInFengCheLeft.transform.position = ray4.GetPoint(0.06f);

        // The test compares the world x of control point 4 against a fixed threshold.
        if (gmeCP004.transform.position.x < 0.0039)
            isLeft = true;
        else
        {
            isLeft = false;
        }

        gmeJianTou = GameObject.Find("ARROW_TEMPLATE");
        selfSpline = GetComponent<CurvySpline>();
        gmeCurvyClonePath = miduyuwendu.instance.gmeCubeAllParent.transform.GetChild(childIndex).gameObject;
        gmeJianTouParent = miduyuwendu.instance.gmeJianTouAllParent.transform.GetChild(childIndex).gameObject;
        // Points the clone builder at this spline, so its generated children follow these control
        // points.
        gmeCurvyClonePath.GetComponent<SplinePathCloneBuilder>().Spline = this.transform.GetComponent<CurvySpline>();
        CreateJianTou();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        ray3 = new Ray(Gme3.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0)); //角度
        gmeCP003.transform.position = ray3.GetPoint(0.013f);
        ray4 = new Ray(Gme4.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        ray5 = new Ray(Gme5.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));

        // Only the Water layer is tested, out to 10 units; hits on any other collider name leave
        // the marker where it was, so d keeps its earlier value.
        if (Physics.Raycast(ray4, out hit, 10, 1 << LayerMask.NameToLayer("Water")))
        {
            if (hit.collider.name == "COLLIDER_NAME_1" || hit.collider.name == "COLLIDER_NAME_2")
            {
                gmeInFengCheLeft.transform.position = hit.point;
            }
        }

        float d = Vector3.Distance(Gme4.transform.position, gmeInFengCheLeft.transform.position);
        // With d = 0.03, point 4 sits 0.03 along ray 4 and point 5 sits 0.076 along ray 5.
        if (d >= 0.01 && miduyuwendu.instance.isAllow)
        {
            gmeCP004.transform.position = ray4.GetPoint(d);
            gmeCP005.transform.position = ray5.GetPoint(d + 0.046f);
        }
        else
        {
            // Fallback shape: points 3, 4 and 5 get fixed heights 0.326, 0.5 and 0.7 while keeping
            // their ray-derived x and z.
            gmeCP003.transform.position = new Vector3(gmeCP003.transform.position.x, 0.326f, gmeCP003.transform.position.z);
            gmeCP004.transform.position = ray4.GetPoint(0.02f);
            gmeCP004.transform.position = new Vector3(gmeCP004.transform.position.x, 0.5f, gmeCP004.transform.position.z);
            gmeCP005.transform.position = ray5.GetPoint(0.025f);
            gmeCP005.transform.position = new Vector3(gmeCP005.transform.position.x, 0.7f, gmeCP005.transform.position.z);
        }
    }

    CurvySpline selfSpline;
    GameObject gmeJianTou;
    GameObject gmeJianTouParent;
    GameObject gmeCurvyClonePath;
    float countJianTouOld;
    float countJianTouNew;
    float count;
    int childIndex;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
        // Both counts start at 0, so the first FixedUpdate with any children rebuilds the arrows
        // created in Start.
        countJianTouNew = gmeCurvyClonePath.transform.childCount;
        if (countJianTouOld != countJianTouNew)
        {
            countJianTouOld = countJianTouNew;
            isNeedRefreshArrow = true;
            CreateJianTou();
        }
        RefreshJianTouPos();
    }
    public List<GameObject> listGmeJianTou;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CreateJianTou()
    {
        // Every existing arrow is destroyed first, so the list only ever holds arrows for the
        // current path.
        foreach (var item in listGmeJianTou)
        {
            DestroyImmediate(item);
        }
        listGmeJianTou.Clear();
        for (int j = 0; j < gmeCurvyClonePath.transform.childCount; j++)
        {
            // One arrow per 12 clone children: 30 children give arrows at 0, 12 and 24.
            if (j % 12 == 0)
            {
                GameObject item = Instantiate(gmeJianTou);

                item.transform.SetParent(gmeCurvyClonePath.transform.GetChild(j));

                item.transform.GetChild(0).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
                item.transform.GetChild(1).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);

                listGmeJianTou.Add(item);
                // The arrow receives the total child count and its own index, which it uses to set
                // up its material colour.
                item.GetComponent<JianTouCtrl060>().initMaterialColor(gmeCurvyClonePath.transform.childCount, j);
            }
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshJianTou()
    {
        // Moves the arrow count one step toward count per call, adding one unparented instance or
        // destroying the last one.
        if (count > listGmeJianTou.Count)
        {
            GameObject item = Instantiate(gmeJianTou);
            listGmeJianTou.Add(item);
            item.transform.GetChild(0).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
            item.transform.GetChild(1).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
        }
        else if (count < listGmeJianTou.Count)
        {
            GameObject item = listGmeJianTou[listGmeJianTou.Count - 1].gameObject;
            listGmeJianTou.Remove(listGmeJianTou[listGmeJianTou.Count - 1].gameObject);
            DestroyImmediate(item);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetActive(bool active)
    {
        // Toggles the first two children of each arrow, the same pair CreateJianTou sets from
        // isShowShiYiTu.
        for (int i = 0; i < listGmeJianTou.Count; i++)
        {
            listGmeJianTou[i].transform.GetChild(0).gameObject.SetActive(active);
            listGmeJianTou[i].transform.GetChild(1).gameObject.SetActive(active);
        }
    }

    float fLastRefreshArrowTime;
    bool isNeedRefreshArrow = false;
    int iArrowStep = 0;
    int dir;
    float tf;
    float maxTf;
    SplineWalkerDistance060 splineWalkerZero;
    public CurvyClamping Clamping;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshJianTouPos()
    {
        bool ff = false;
        int a;
        // Runs when more than 0.01 seconds of real time have passed, or when a rebuild forces a
        // refresh.
        if (!(UnityEngine.Time.realtimeSinceStartup - fLastRefreshArrowTime > 0.01f) && !isNeedRefreshArrow)
        {
            return;
        }
        fLastRefreshArrowTime = UnityEngine.Time.realtimeSinceStartup;
        isNeedRefreshArrow = false;
        iArrowStep++;
        // iArrowStep cycles from 0 to 4; on every fifth run it wraps and each arrow advances one
        // clone child.
        if (iArrowStep == 5)
        {
            iArrowStep = 0;
            ff = true;
        }
        for (int i = 0; i < listGmeJianTou.Count; i++)
        {
            //计算箭头在哪半段
            a = int.Parse(listGmeJianTou[i].transform.parent.name.Substring(0, 4));
            // a comes from the first four characters of the parent's name, so every clone child
            // name must begin with four characters int.Parse accepts, or this throws; each arrow's
            // progress is therefore stored as the child it is parented to.
            if (a == 0)
            {
                listGmeJianTou[i].GetComponent<JianTouCtrl060>().isStartUp();
            }
            if (ff)
            {
                a++;
            }
            // With 30 children, reaching 28 sends the arrow back to 0, so arrows loop over
            // children 0 to 27.
            if (a >= gmeCurvyClonePath.transform.childCount - 2)
            {
                a = 0;
            }
            else if (a == -1)
            {
                a = gmeCurvyClonePath.transform.childCount - 1;
            }
            listGmeJianTou[i].transform.SetParent(gmeCurvyClonePath.transform.GetChild(a));

            // Interpolates toward the next child by 0.2 times iArrowStep: step 3 puts the arrow
            // 60% of the way from child a to child a+1.
            if (a < gmeCurvyClonePath.transform.childCount - 1)
            {
                listGmeJianTou[i].transform.position = gmeCurvyClonePath.transform.GetChild(a).position + 0.2f * iArrowStep * (gmeCurvyClonePath.transform.GetChild(a + 1).position - gmeCurvyClonePath.transform.GetChild(a).position);
            }
            else if (a == gmeCurvyClonePath.transform.childCount - 1)
            {
                listGmeJianTou[i].transform.position = gmeCurvyClonePath.transform.GetChild(a).position + 0.2f * iArrowStep * (gmeCurvyClonePath.transform.GetChild(a).position - gmeCurvyClonePath.transform.GetChild(a - 1).position);
            }
            else if (a >= 1)
            {
                listGmeJianTou[i].transform.position = gmeCurvyClonePath.transform.GetChild(a).position + 0.2f * iArrowStep * (gmeCurvyClonePath.transform.GetChild(a - 1).position - gmeCurvyClonePath.transform.GetChild(a).position);
            }

            // The arrow takes the world rotation of the child it sits on.
            listGmeJianTou[i].transform.eulerAngles = gmeCurvyClonePath.transform.GetChild(a).eulerAngles;

            if (a == 0 || a == 1)
            {
                listGmeJianTou[i].GetComponent<JianTouCtrl060>().isStartUp();
            }
        }

    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [ContextMenu("RefreshLine")]
    public void RefreshLine()
    {
        // Rerunning Start from the context menu repositions every control point and rebuilds the
        // arrows without entering play mode.
        Start();
    }
}
