/*
 * Concrete SocketClient that returns its debug flag, does nothing when asked to destroy the
 * process, and reports the current OS process name as its package name.
 */
using System;
using System.Net.Sockets;
using Exception = System.Exception;
using UnityEngine; //Debug
using System.Diagnostics;
namespace Baidu.VR
{
    public class BaiDuClient : SocketClient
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
