/*
 * Lets the user edit the IP and port of a TcpClient_S, reconnect and save them. Start fills the
 * input fields from strIP and strPort. OnButtonOKClick writes them back, calls InitSocket, stores
 * both as two lines in Ip_Port.txt under ApplicationData and records the time. Update then reloads
 * the active scene after 0.3 seconds.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class _IP_Port_Setting_S : MonoBehaviour {
    
    //IP输入
    public UnityEngine.GameObject gmeTcpClient;
    public InputField InputFieldIP;
    public InputField InputFieldPort;

	private bool isButtonOKClick;
    private float fTime;
	
	void Start () {

        InputFieldIP.text = gmeTcpClient.GetComponent<TcpClient_S>().strIP;
        InputFieldPort.text = gmeTcpClient.GetComponent<TcpClient_S>().strPort;
    }
    
    public void OnButtonOKClick()
    {
        gmeTcpClient.GetComponent<TcpClient_S>().strIP = InputFieldIP.text;
        gmeTcpClient.GetComponent<TcpClient_S>().strPort = InputFieldPort.text;
        // The socket is set up before saving, so it uses the new values even if writing the file
        // fails.
        gmeTcpClient.GetComponent<TcpClient_S>().InitSocket();

        FileStream fs = null;
        StreamWriter sw = null;
        try
        {
            string strPath = string.Empty;
            strPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            fs = new FileStream(strPath + "/Ip_Port.txt", FileMode.OpenOrCreate);
            sw = new StreamWriter(fs);
            sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strIP);
            sw.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strPort);
            sw.Flush();
        }
        catch (System.Exception)
        {
        	// A failed save only shows this message; the scene reload still follows.
        	Lab3D.ShowMessageBox("保存IP和端口号失败，请重新设置IP和端口号。",
        		"提示", 0, null);
        }
        finally
        {
            if(sw != null)
            {
                sw.Close();
            }
            if(fs != null)
            {
                fs.Close();
            }
        }
        isButtonOKClick = true;
        fTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if(isButtonOKClick)
        {
            // realtimeSinceStartup ignores Time.timeScale, so the delay still passes while the
            // game is paused.
            if ((Time.realtimeSinceStartup - fTime) > 0.3f)
            {
                Destroy(gameObject);
                Scene scene = SceneManager.GetActiveScene();
                SceneManager.LoadScene(scene.name);
            }
        }
    }

    public void OnButtonQuitClick()
    {
        Application.Quit();
    }
}
