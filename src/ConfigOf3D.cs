/*
 * Half a second after Awake, reads config.txt from the folder that holds Application.dataPath and
 * copies its first three lines into Lab3D: typeOf3D as text, EyeDis as an invariant-culture float,
 * and ChangeLR from the third line. If the file is missing, the method writes default values and
 * then reads them back.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ConfigOf3D : MonoBehaviour {

    private string url;
    private int End;

    // Use this for initialization
    private void Awake()
    {
        url = Application.dataPath;
       
        // The text before this last slash is the parent folder of the data path, which is where
        // config.txt is kept.
        End = url.LastIndexOf("/");
       
        Invoke("wwwGetText", 0.5f);
    }

    public void wwwGetText()
    {
        if (File.Exists(url.Substring(0, End) + "/config.txt") == true)
        {
            string[] words = File.ReadAllLines(url.Substring(0, End) + "/config.txt");
            Lab3D.typeOf3D = words[0];
            Lab3D.EyeDis = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
            // Any third line other than these two tokens leaves ChangeLR at its current value.
            if (words[2] == "[HorizontalSpace]")
            {
                Lab3D.ChangeLR = 1;
            }
            else if (words[2] == "[gameScene3DTextureShow]")
            {
                Lab3D.ChangeLR = -1;
            }
        }
        else
        {
            StreamWriter sw = new FileInfo(url.Substring(0, End) + "/config.txt").CreateText();
            sw.WriteLine("2");
            sw.WriteLine("0.03");
            sw.WriteLine("[HorizontalSpace]");
            sw.Close();
            sw.Dispose();
            wwwGetText();
        }
    }
}
