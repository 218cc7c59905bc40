/*
 * Holds JSON data models and a generic base, DataBase<T>, that turns them into JSON and back
 * through Unity's JsonUtility. Each model passes its own type as T, so the static helpers return
 * that concrete type. RetMes<T> wraps one such model with a message and a code. JsonUtility cannot
 * parse a JSON array at the top level, so CreateListFromJSON first wraps the array in an object
 * whose "items" field ListWrapper reads.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WebGL_JD
{
    [System.Serializable]
    public class DataBase<T>
    {
        public DataBase() { }

        public static string SaveToString(T obj)
        {
            return JsonUtility.ToJson(obj);
        }

        public static T CreateModelFromJSON(string jsonString)
        {
            return JsonUtility.FromJson<T>(jsonString);
        }

        public static List<T> CreateListFromJSON(string jsonString)
        {
            // An input such as [{"userID":1},{"userID":2}] becomes
            // {"items":[{"userID":1},{"userID":2}]}, which JsonUtility can read into ListWrapper.
            // The key here has to keep the same spelling as the ListWrapper field.
            ListWrapper wrapper = JsonUtility.FromJson<ListWrapper>("{\"items\":" + jsonString + "}");
            return wrapper.items;
        }

        [System.Serializable]
        private class ListWrapper
        {
            /// <summary>
            /// This field's name must match the "items" key built in CreateListFromJSON, or the
            /// list will not be filled.
            /// </summary>
            public List<T> items;
        }
    }

    [System.Serializable]
    public class SyID : DataBase<SyID>
    {
        public int userID;
        public int syID;
    }

    [System.Serializable]
    public class SyKey : DataBase<SyKey>
    {
        public string strReady;
        public string titleNameKey;
    }

    [System.Serializable]
    public class SyModel: DataBase<SyModel>
    {
        public int userID;
        public int syID;
        public byte[] syPicBytes;
        public byte[] syDataBytes;
    }

    /// <summary>
    /// The constraint limits T to models built on DataBase&lt;T&gt;, the same rule CallBack_Data in
    /// HttpTool uses.
    /// </summary>
    [System.Serializable]
    public class RetMes<T> where T : DataBase<T>
    {
        public string msg;
        public int code;
        public T data;
    }

    /// <summary>
    /// Has the same shape as RetMes&lt;T&gt;, but data is a plain string rather than a model.
    /// </summary>
    [System.Serializable]
    public class RetMes_Path
    {
        public string msg;
        public int code;
        public string data;
    }

    [System.Serializable]
    public class AlertMes
    {
        public string MesTitle;
        public string MesInfo;
    }

    [System.Serializable]
    public class TongBuMes
    {
        public string key;
        public string config;
    }

    [System.Serializable]
    public class DiscoveryMes
    {
        public string key;
        public int userID;
        public int syID;
        public string syName;
        public string token;
        public string config;
    }

    [System.Serializable]
    public class Configuration
    {
        public uint crc_AB;
        public string url_AB;
        public string url_Key;
        public string url_Download;
        public string url_Upload;
        public bool isTest;
        public string font_Lab;
        public string font_Blackboard;
        public Configuration_Subject config_Phy;
        public Configuration_Subject config_Chm;
        public Configuration_Subject config_Bly;

        public override string ToString()
        {
            // The true argument turns on indented JSON, so this returns readable output rather
            // than a single line.
            return JsonUtility.ToJson(this, true);
        }
    }

    [System.Serializable]
    public class Configuration_Subject
    {
        public string name_Labroom;
    }

    public class RetDataToken : DataBase<RetDataToken>
    {
        public string token;

        public RetDataToken() : base() { }
    }
}
