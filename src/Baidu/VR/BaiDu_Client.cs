/*
 * Declares a SocketClient subclass that behaves like BaiDuClient, and a MonoBehaviour that drives
 * the pause overlay. The listener starts with its canvas hidden, then reacts to VRXNotify values
 * passed to OnActionNotify. On pause it shows the canvas, sets the hint text from the pause
 * component's StopOrPause value, and brings the ConfirmD child of Canvas_Vrx to the front. On play
 * it hides both and sets ShowLine.SoftState and Lab3D.iShowModalLevel back to 0. Pressing H shows
 * the same ConfirmD panel without any notification.
 */
using UnityEngine;
using UnityEngine.UI;
using Baidu.VR;
using System.Net.Sockets;
using System.Diagnostics;

namespace Baidu.VR
{
    public class BaiDu_Client : SocketClient
    {
        public override bool IsDebug()
        {
            return debug;
        }
        public override void destroyCurrentProcess()
        {

        }
        public override string getPackageName()
        {
            string packageName = string.Empty;

            packageName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

            return packageName;
        }
    }
}

  public class BaiDu_SellaViaListener : MonoBehaviour {
      public GameObject _canvasPanel;//整个Canvas2的母物体
      public Text TiShi;//键盘按下时所产生提示
      GameObject StopImage;//暂停点击时显示信号灯
      VRXPauseBase vrxPause;
      public GameObject _plan;//广告的面板
      public GameObject _text;
      void Start()
      {
          _canvasPanel.SetActive(false);
          //广告的优先级较低
          _plan.GetComponent<Renderer>().material.renderQueue = 4000;
          //将文字放置在较远的渲染队列中，不让广告传送带对文字产生影响
          _text.GetComponent<Renderer>().material.renderQueue = 4001;
          // Taken from this same GameObject; Update and OnActionNotify dereference it, so if the
          // VRXPauseBase component is missing they throw a NullReferenceException.
          vrxPause = this.GetComponent<VRXPauseBase>();
      }

      void Update()
      {
          if (CameraMain_S.IsVR)//VR点击
          {
              vrxPause.Text = "key";
          }
          else//非VR
          {
              vrxPause.Text = "key";
          }

          if (Input.GetKeyDown(KeyCode.H))
          {
              GameObject PauseOb = GameObject.Find("Canvas_Vrx");//暂停导盘的母物体
              StopImage = Lab3D.GetChildGameObjectByName(PauseOb, "ConfirmD");
              // As the last sibling, ConfirmD draws above its siblings under Canvas_Vrx;
              // iShowModalLevel is set to 1 here and set back to 0 only by the play notification.
              StopImage.transform.SetAsLastSibling();
              StopImage.SetActive(true);
              Lab3D.iShowModalLevel = 1;
          }
          
      }

      void OnActionNotify(VRXNotify notify, uint taskid)
      {
         
          switch (notify)
          {
              case VRXNotify.VRXNOTIFY_PAUSE://视频暂停
                  {
                      _canvasPanel.SetActive(true);//打开整个Canvas2
                      // The pause component's StopOrPause value picks the hint: 0 or 1 set both
                      // text and SoftState, and any other value leaves them as they were.
                      ChangeText(vrxPause.StopOrPause);//改变文字的显示状态
                      GameObject PauseOb = GameObject.Find("Canvas_Vrx");
                      StopImage = Lab3D.GetChildGameObjectByName(PauseOb, "ConfirmD");
                      StopImage.transform.SetAsLastSibling();
                      StopImage.SetActive(true);
                      Lab3D.iShowModalLevel = 1;
                      break;
                  }
              case VRXNotify.VRXNOTIFY_PLAY://视频播放
                  {
                      _canvasPanel.SetActive(false);
                      ShowLine.SoftState = 0;
                      GameObject PauseOb = GameObject.Find("Canvas_Vrx");
                      StopImage = Lab3D.GetChildGameObjectByName(PauseOb, "ConfirmD");
                      StopImage.SetActive(false);
                      Lab3D.iShowModalLevel = 0;
                      break;
                  }
              case VRXNotify.VRXNOTIFY_ERROR_DURING_PLAYING://视频播放出现错误
                  {
                      break;
                  }
              default:
                  break;
          }
      }

    
      void ChangeText(int m)//改变文字提示
      {
          // With m 0, SoftState becomes 1 and the text depends on CameraMain_S.IsVR; with m 1,
          // SoftState becomes 2.
          if (m == 0)
          {
              ShowLine.SoftState = 1;
              if (CameraMain_S.IsVR) //VR点击
              {
                  TiShi.text = "key";
              }
              else//非VR点击
              {
                  TiShi.text = "key";
              }
          }
          else if (m == 1)
          {
              ShowLine.SoftState = 2;
              TiShi.text = "key";
          }

      }

  }
