/*
 * Finds the current process's top-level window with Win32 calls and passes its own position and
 * size back to SetWindowPos once per run. Awake reads the window rectangle and makes the call, and
 * the static StarNum makes later instances skip it. GetProcessWnd enumerates top-level windows and
 * stops at the first parentless one owned by this process id.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System;
using UnityEngine;

public class ZhiDing : MonoBehaviour
{
    #region 窗口置顶

    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    // 将指定的窗口设置到 Z 序的顶部  
    static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    /// Return Type: BOOL
    ///lpEnumFunc: WNDENUMPROC
    ///lParam: LPARAM->LONG_PTR->int
    [DllImport("user32.dll", EntryPoint = "EnumWindows", SetLastError = true)]
    public static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, uint lParam);

    [DllImport("user32.dll", EntryPoint = "GetParent", SetLastError = true)]
    public static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
    public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

    [DllImport("kernel32.dll", EntryPoint = "SetLastError")]
    public static extern void SetLastError(uint dwErrCode);

    public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);

    [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
    private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

    // Startup;
    private void Awake()
    {
        // StarNum is static and set to 1 after the first run, so only the first ZhiDing to wake
        // does this.
        if (ZhiDing.StarNum == 0)
        {
            // Get this windows size;
            RECT _rect = new RECT();
            _rect.left = 0;
            _rect.top = 0;
            _rect.right = 0;
            _rect.bottom = 0;
            IntPtr _hWnd = GetProcessWnd();
            GetWindowRect(_hWnd, ref _rect);
            // For example, left 100 and right 900 give a width of 800, so the window keeps both
            // its position and its size.
            float _width = _rect.right - _rect.left;
            float _height = _rect.bottom - _rect.top;
            // An insert-after handle of 0 (HWND_TOP) puts the window at the top of the Z order.
            bool _res = SetWindowPos(_hWnd, 0, _rect.left, _rect.top, (int)_width, (int)_height, 0x0040u);
            ZhiDing.StarNum = 1;
        }
    }

    // 获取当前进程的主窗口句柄  
    public static IntPtr GetProcessWnd()
    {
        uint pid = (uint)Process.GetCurrentProcess().Id;
        var ptrWnd = IntPtr.Zero;

        // A true return means the callback never stopped the enumeration, so no window matched.
        bool _notFound = EnumWindows(new WNDENUMPROC((hwnd, lParam) =>
        {
            uint rpid = 0;
            // Child windows are skipped, so only top-level windows can match.
            if (GetParent(hwnd) != IntPtr.Zero)
                return true;

            GetWindowThreadProcessId(hwnd, ref rpid);
            // lParam carries this process's id, passed as the last argument of EnumWindows.
            if (rpid != lParam)
                return true;

            ptrWnd = hwnd;
            //设置错误码为0，让错误提示知道上次错误提示是什么。  
            SetLastError(0);
            // Returning false stops EnumWindows, which then also returns false. Since the error
            // was cleared just before, the caller can tell this stop apart from a real failure.
            return false;
        }), pid);

        if (_notFound)
            return IntPtr.Zero;

        // EnumWindows is declared with SetLastError, so a nonzero code here means it failed
        // instead of being stopped by a match.
        if (Marshal.GetLastWin32Error() != 0)
            ptrWnd = IntPtr.Zero;

        return ptrWnd;
    }

    struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    #endregion



    #region 变量

    // 窗口是否已初始化
    public static int StarNum;
    public Rect screenPosition;

    #endregion
}
