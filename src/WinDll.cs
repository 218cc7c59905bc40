/*
 * Declares the Win32 common file dialogs and the structure passed to them. Fields follow
 * OPENFILENAME in order and type, so sequential layout maps them one to one. A caller fills an
 * OpenFileName and passes it to GetOpenFileName or GetSaveFileName. Each shows a dialog, writes
 * the chosen path back into the object and returns false on cancel or error.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Windows 通用对话框（打开/保存文件）的参数，对应 OPENFILENAME 结构。
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    /// <summary>
    /// Win32 rejects the call unless this is the structure's marshalled size (Marshal.SizeOf), so
    /// the zero default must be replaced.
    /// </summary>
    public int structSize = 0;
    public IntPtr dlgOwner = IntPtr.Zero;
    public IntPtr instance = IntPtr.Zero;
    public string filter = null;
    public string customFilter = null;
    public int maxCustFilter = 0;
    public int filterIndex = 0;
    public string file = null;
    public int maxFile = 0;
    public string fileTitle = null;
    public int maxFileTitle = 0;
    public string initialDir = null;
    public string title = null;
    public int flags = 0;
    public short fileOffset = 0;
    public short fileExtension = 0;
    public string defExt = null;
    public IntPtr custData = IntPtr.Zero;
    public IntPtr hook = IntPtr.Zero;
    public string templateName = null;
    public IntPtr reservedPtr = IntPtr.Zero;
    public int reservedInt = 0;
    public int flagsEx = 0;
}

/// <summary>
/// Windows 通用对话框的调用（Comdlg32.dll），只在 Windows 上可用。
/// </summary>
public class WinDll
{
    [DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
    public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);

    [DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
    public static extern bool GetSaveFileName([In, Out] OpenFileName ofn);
}
