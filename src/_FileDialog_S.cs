/*
 * Provides open and save file dialog methods that show nothing and always return an empty string.
 */
using System;
using UnityEngine;

public class _FileDialog_S : MonoBehaviour
{
    public string OpenFileDialog(string str1, string str2, string str3)
    {
        return String.Empty;
    }

    public string SaveFileDialog(string str1, string str2, string str3, string str4)
    {
        return String.Empty;
    }
}
