/*
 * Shares the dark box's fields among its partial pieces and lets the panel choose how many rays
 * each side shows. Each of the eight setters passes one ray array to ShowLines, which activates
 * the first n entries and hides the rest.
 */
using UnityEngine;

// 暗盒 _AnHe_S 各部分共用的字段，以及按数量显示光线的方法
public partial class _AnHe_S : MonoBehaviour
{
    private LabObjectOptics labObj;
    private GameObject obj, ParentObj;      //选中的物体及其根物体
    private GameObject JianTou, AnglPoint;  //正在设置的箭头和角度点
    private bool DrawMash, Is2D, Is3D;

    //各面光线的父物体
    private GameObject Top_EMP_R, Down_EMP_R, Lift_EMP_R, Right_EMP_R;
    private GameObject Top_EMP_C, Down_EMP_C, Lift_EMP_C, Right_EMP_C;

    //各条光线的起点和终点
    private GameObject[] TopLine_R_Star = new GameObject[5], DownLine_R_Star = new GameObject[5], LiftLine_R_Star = new GameObject[5], RightLine_R_Star = new GameObject[5];
    private GameObject[] TopLine_C_End = new GameObject[5], DownLine_C_End = new GameObject[5], LiftLine_C_End = new GameObject[5], RightLine_C_End = new GameObject[5];

    public void SetTopLine_R(int n) { ShowLines(TopLine_R, n); }
    public void SetDownLine_R(int n) { ShowLines(DownLine_R, n); }
    public void SetLiftLine_R(int n) { ShowLines(LiftLine_R, n); }
    public void SetRightLine_R(int n) { ShowLines(RightLine_R, n); }
    public void SetTopLine_C(int n) { ShowLines(TopLine_C, n); }
    public void SetDownLine_C(int n) { ShowLines(DownLine_C, n); }
    public void SetLiftLine_C(int n) { ShowLines(LiftLine_C, n); }
    public void SetRightLine_C(int n) { ShowLines(RightLine_C, n); }

    /// <summary>
    /// 显示前 n 条光线，其余的隐藏
    /// </summary>
    private static void ShowLines(GameObject[] lines, int n)
    {
        // With n = 2 on five slots, indices 0 and 1 show. An n of 0 or less hides all, and an n at
        // or above the length shows all. Null slots are skipped.
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] != null) lines[i].SetActive(i < n);
        }
    }
}
