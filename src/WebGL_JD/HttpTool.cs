/*
 * Wraps UnityWebRequest calls as coroutines that hand their results to callbacks instead of
 * returning them. The class is not a MonoBehaviour, so a caller must run each method through
 * StartCoroutine. The text methods pass the body on success. They pass the string "false" on a
 * network or HTTP error. The byte method passes the data along with a "true" or "false" status
 * string. Each request sits in a using block and is disposed once its callback has run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace WebGL_JD
{
    public class HttpTool
    {
        #region -Callback-
        public delegate void CallBack_Result(string result);
        public delegate void CallBack_Bytes(byte[] bytes, string result);
        public delegate void CallBack_Progress(float progress);
        public delegate void CallBack_Data<T>(T data) where T : DataBase<T>;
        #endregion

        public IEnumerator GetWebData(string url, string token, CallBack_Result callBack)
        {
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
                uwr.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
                // The token is sent after the "Bearer " prefix and is not checked for null or
                // empty.
                uwr.SetRequestHeader("Authorization", "Bearer " + token);

                yield return uwr.SendWebRequest();

                // Passes "false" when the request fails, as in the other methods.
                if (callBack != null) callBack(uwr.isNetworkError || uwr.isHttpError ? "false" : uwr.downloadHandler.text);
            }
        }

        public IEnumerator GetWebFile_Str(string url, CallBack_Result callBack, CallBack_Progress callBack_Progress)
        {
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
                // The request is not yielded here, so the loop below can report downloadProgress,
                // from 0 to 1, once per frame until isDone is set.
                uwr.SendWebRequest();

                while (!uwr.isDone)
                {
                    if (callBack_Progress != null) callBack_Progress(uwr.downloadProgress);
                    yield return null;
                }

                if (callBack != null) callBack(uwr.isNetworkError || uwr.isHttpError ? "false" : uwr.downloadHandler.text);
            }
        }

        public IEnumerator GetWebFile_Bytes(string url, CallBack_Bytes callBack)
        {
            using (UnityWebRequest uwr = UnityWebRequest.Get(url))
            {
                yield return uwr.SendWebRequest();
                // The downloaded bytes are passed even when the request fails, so callers must
                // check the second argument first.
                if (callBack != null) callBack(uwr.downloadHandler.data, uwr.isNetworkError || uwr.isHttpError ? "false" : "true");
            }
        }

        public IEnumerator PostWebData(string url, string token, string postData, CallBack_Result callBack)
        {
            using (UnityWebRequest uwr = new UnityWebRequest(url, "POST"))
            {
                // The body is encoded as UTF-8. A request built with only a URL and a method has
                // no handlers, so both lines below are needed, and without the buffer
                // downloadHandler.text would have nothing to read.
                byte[] bodyRaw = Encoding.UTF8.GetBytes(postData);
                uwr.uploadHandler = new UploadHandlerRaw(bodyRaw);
                uwr.downloadHandler = new DownloadHandlerBuffer();
                uwr.SetRequestHeader("Content-Type", "application/json");
                uwr.SetRequestHeader("Authorization", "Bearer " + token);

                yield return uwr.SendWebRequest();

                if (callBack != null) callBack(uwr.isNetworkError || uwr.isHttpError ? "false" : uwr.downloadHandler.text);
            }
        }
    }
}
