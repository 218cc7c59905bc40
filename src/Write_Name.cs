/*
 * Writes a given name into name.txt in the folder above the data path.
 */
using UnityEngine;
using System.IO;

public class Write_Name : MonoBehaviour
{
    private string url;
    private int End;
    void Awake()
    {
        url = Application.dataPath;
        End = url.LastIndexOf("/");
    }

    public void writeName(string na)
    {
        //创建一个文件名为name.txt的文本文件 
        StreamWriter sw = new FileInfo(url.Substring(0, End) + "/name.txt").CreateText();
        //写入一行内容 
        sw.WriteLine(na + "\n");
        //关闭资源 
        sw.Dispose();
        sw.Close();
    }

}
