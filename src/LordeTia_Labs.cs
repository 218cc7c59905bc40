/*
 * Holds global lists of lab entries read from text resources and answers name lookups against
 * them. init loads six newline-separated TextAssets, which are Switch plus five subject lists. It
 * sizes strLabName, strLabName_C and strLabNode to the longest list, fills them from the one list
 * chosen by currentNode, and sets labCount. strLabName keeps each raw line, and strLabName_C keeps
 * the line joined around its first comma. SceneNameToLabName and SceneNameToIndex scan only the
 * first labCount entries, so currentNode must be set and init called before they give useful
 * results.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public static class LordeTia_Labs
{
    #region "场景名"
    public static string[] strLabName;
    public static string[] strLabName_C;
    #endregion

//节点名称
    public static string[] strLabNode;


    #region "场景数"
    /// <summary>
    /// Number of filled entries after init; it stays 0 until init runs a branch.
    /// </summary>
    public static int labCount;
    //调试

    private static string target;
    private static string source;
    #endregion

    #region "章节实验数"
    /// <summary>
    /// Each count is the number of lines in its resource; a trailing newline adds an empty last
    /// entry that is counted too.
    /// </summary>
    public static int conutAllX;//场景总数
    public static int conutLiX;//力学
    public static int conutGuangX;//光学
    public static int conutShengX;//声学
    public static int conutDianX;//电学
    public static int conutNengX;//实验集合

    public static string currentNode;

    #endregion

    #region "滚动条值"
    public static float ScrollbarVerticalValue;
    #endregion

    /// <summary>
    /// Runs before first use, so without any assignment init takes the DianLiHu branch over the
    /// Switch list, and the scroll value starts at 1.
    /// </summary>
    static LordeTia_Labs()
    {
        target = "LianXiFile/LianXi_TotalFile";
        source = "LianXiFile/LianXi_TotalFile";

        currentNode = "DianLiHu";

        ScrollbarVerticalValue = 1;

    }
   
    #region "初始化字符串"

    public static void init()
    {

        // Resources.Load returns null for a missing asset, so a missing file makes the .text reads
        // below throw.
        TextAsset ta_num_LianXiXuanQuShiyan = (TextAsset)Resources.Load("Switch");

        TextAsset ta_num_li = (TextAsset)Resources.Load("Labs_Li");

        TextAsset ta_num_guang = (TextAsset)Resources.Load("Labs_Guang");

        TextAsset ta_num_sheng = (TextAsset)Resources.Load("Labs_Sheng");

        TextAsset ta_num_dian = (TextAsset)Resources.Load("Labs_Dian");

        TextAsset ta_num_neng = (TextAsset)Resources.Load("Labs_Neng");

        // Splitting on "\n" alone leaves any "\r" from CRLF files at the end of each line, and
        // lines are stored and compared with it.
        string[] strsLianXiXuanQuShiyanName = ta_num_LianXiXuanQuShiyan.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        string[] strsName_Li = ta_num_li.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        string[] strsName_Guang = ta_num_guang.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        string[] strsName_Sheng = ta_num_sheng.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        string[] strsName_Dian = ta_num_dian.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        string[] strsName_Neng = ta_num_neng.text.Split(new string[] { "\n" }, System.StringSplitOptions.None);


        conutAllX = strsLianXiXuanQuShiyanName.Length;

        // All three arrays are sized from the longest list, whichever subject is loaded.
        int labArraySize = Mathf.Max(conutAllX, strsName_Li.Length, strsName_Guang.Length, strsName_Sheng.Length, strsName_Dian.Length, strsName_Neng.Length);
        strLabName = new string[labArraySize];
        strLabNode = new string[labArraySize];

		strLabName_C = new string[labArraySize];

        conutLiX = strsName_Li.Length;
        conutGuangX = strsName_Guang.Length;
        conutShengX = strsName_Sheng.Length;
        conutDianX = strsName_Dian.Length;

        conutNengX = strsName_Neng.Length;

        int i = 0;

        // Only one branch runs. An unmatched currentNode leaves the new arrays all null and
        // labCount at its previous value.
        if (currentNode == "ShengLi")
        {
            for (i = 0; i < conutShengX; i++)
            {
                strLabName[i] = strsName_Sheng[i];

				if (strsName_Sheng [i].IndexOf(',') >= 0) {
					string[] str = strsName_Sheng[i].Split(new char[] { ',' });
					// Only the text before and after the first comma is joined: "ab,cd" gives
					// "abcd", "a,b,c" gives "ab", and "ab," gives "ab".
					strLabName_C [i] = str [0] + str [1];
				} else {

					strLabName_C [i] = strsName_Sheng[i];

				}
                // The subject branches all tag entries with this label, while ChouXiang and
                // DianLiHu use a different one.
                strLabNode[i] = "临时";

            }

            labCount = conutShengX;
        }

        else if (currentNode == "GuangXue")
        {
            for (i = 0; i < conutGuangX; i++)
            {
                strLabName[i] = strsName_Guang[i];
                if (strsName_Guang [i].IndexOf(',') >= 0) {
					string[] str = strsName_Guang[i].Split(new char[] { ',' });
					strLabName_C [i] = str [0] + str [1];
				} else {

					strLabName_C [i] = strsName_Guang[i];

				}

                strLabNode[i] = "临时";


            }

            labCount = conutGuangX;

        }
        else if (currentNode == "LiXue")
        {
            for (i = 0; i < conutLiX; i++)
            {
                strLabName[i] = strsName_Li[i];
                if (strsName_Li[i].IndexOf(',') >= 0)
                {
                    string[] str = strsName_Li[i].Split(new char[] { ',' });
                    strLabName_C[i] = str[0] + str[1];
                }
                else
                {
                    strLabName_C[i] = strsName_Li[i];
                }

                strLabNode[i] = "临时";
            }

            labCount = conutLiX;
        }
        else if (currentNode == "DianXue")
        {

            for (i = 0; i < conutDianX; i++)
            {
                strLabName[i] = strsName_Dian[i];
				if (strsName_Dian [i].IndexOf(',') >= 0) {
					string[] str = strsName_Dian[i].Split(new char[] { ',' });
					strLabName_C [i] = str [0] + str [1];
				} else {

					strLabName_C [i] = strsName_Dian[i];

				}

                strLabNode[i] = "临时";

            }

            labCount = conutDianX;
        }
        else if (currentNode == "ChouXiang")
        {

            for (i = 0; i < conutNengX; i++)
            {
                strLabName[i] = strsName_Neng[i];
                if (strsName_Neng[i].IndexOf(',') >= 0)
                {
                    string[] str = strsName_Neng[i].Split(new char[] { ',' });
					strLabName_C [i] = str [0] + str [1];


                }
                else
				{ 
                    strLabName_C[i] = strsName_Neng[i];

                }

                strLabNode[i] = "路由器节点";
            }

            labCount = conutNengX;
        }


        else if (currentNode == "DianLiHu")
        {
            for (i = 0; i < conutAllX; i++)
            {
                strLabName[i] = strsLianXiXuanQuShiyanName[i];
                if (strsLianXiXuanQuShiyanName[i].IndexOf(',') >= 0)
                {
                    string[] str = strsLianXiXuanQuShiyanName[i].Split(new char[] { ',' });
					strLabName_C [i] = str [0] + str [1];


                }
                else
                {
					strLabName_C[i] = strsLianXiXuanQuShiyanName[i];

                }


                strLabNode[i] = "路由器节点";
            }

            labCount = conutAllX;

        }



    }
    #endregion





    #region "场景切换"
    //场景切换
    public static string SceneNameToLabName(string strSceneName)
    {

        // Matches the raw line, comma included, and returns it without its first three characters,
        // so "ABCxyz" gives "xyz". A matching entry shorter than three characters makes Substring
        // throw. No match returns an empty string.
        int i = 0;

        Debug.Log("主动切场景");

        for (i = 0; i < labCount; i++)
        {
            if (strLabName[i] == strSceneName)
            {
                return strLabName[i].Substring(3, strLabName[i].Length - 3);

            }
        }
        return string.Empty;
    }


    //该方法对应兼容 地点编号
    public static int SceneNameToIndex(string strSceneName)
    {

        // Entries with a comma are compared in their comma-joined form, the same form strLabName_C
        // holds, and other entries as they are. The first match wins, and -1 means none.
        string LiabName = "";
        int i = 0;


        for (i = 0; i < labCount; i++)
        {

            if (strLabName[i].IndexOf(',') >= 0)
            {
                string[] str = strLabName[i].Split(new char[] { ',' });
                LiabName = str[0] + str[1];

                if (LiabName == strSceneName)
                {
                    return i;

                }
            }
            else if (strLabName[i] == strSceneName)
            {
                return i;
            }

        }

        return -1;
    }
    #endregion





}
