/*
 * Writes four fixed values to a binary file and reads them back, logging each to the Unity
 * console. read must take the fields in the order write put them: a length-prefixed string, a
 * 4-byte int, a 4-byte float, then a one-byte bool.
 */
using UnityEngine;
using System.IO;

public static class BinaryFile
{

    public static void write(string fileName)
    {
        FileStream fileStream = new FileStream(fileName, FileMode.Create);
        BinaryWriter binaryWriter = new BinaryWriter(fileStream);

        //写入数据，类似xml的节点
        string word = "胥广大";
        // Write(string) puts the byte length before the text, and ReadString uses it to find where
        // the string ends.
        binaryWriter.Write(word);

        const int age = 102;
        binaryWriter.Write(age);

        float height = 12000000000000f;
        binaryWriter.Write(height);

        bool isMan = true;
        binaryWriter.Write(isMan);

        binaryWriter.Flush();
        binaryWriter.Close();

        //关闭文件
        fileStream.Close();
    }

    public static void read(string fileName)
    {
        // FileMode.Open throws if the file is missing, so write must have created this name first.
        FileStream fileStream = new FileStream(fileName, FileMode.Open);
        BinaryReader binaryReader = new BinaryReader(fileStream);
        //读出数据
        string word = binaryReader.ReadString();
        Debug.Log(word);
        int age = binaryReader.ReadInt32();
        Debug.Log(age);
        float height = binaryReader.ReadSingle();
        Debug.Log(height);
        bool isMan = binaryReader.ReadBoolean();
        Debug.Log(isMan);
        //关闭文件
        binaryReader.Close();
        fileStream.Close();
    }

}
