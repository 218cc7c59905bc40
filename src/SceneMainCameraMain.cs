/*
 * Unity camera controller that lets a hosting web page or form drive the lab app through public
 * string-taking methods and a JavaScript call made at start. An isUnlocked flag gates resource
 * loading; it is set either by the lab button or by winFormSaid, when a decoded string begins with
 * today's date. Unlocked bundle loads go through a chain of coroutines: read the file, split a key
 * block from the payload, decode both through LabData, then open the result as an AssetBundle held
 * in Lab3D. Scene-name strings are decoded with byte XOR before being handed to LoadLab3DScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Networking;
using System;
using System.Runtime.CompilerServices;

//***************************** 通过网页中的HTML代码来交换数据 *************

public class SceneMainCameraMain : MonoBehaviour
{
	GameObject gmeText;
	Text text;
	string [,]str_phy_chu;
	/// <summary>
	/// Must be true before LoadLab3DAssetbundle will fetch anything; Awake and Start both clear it,
	/// so unlocking has to happen after Start.
	/// </summary>
	bool isUnlocked;
	/// <summary>
	/// Only winFormSaid writes extTickCount and extDate, from the decoded check string.
	/// </summary>
	int extTickCount;
	string extDate;
	string strShowType;
	// 装载场景的
	string strSceneName;
	bool isFullPath;
	bool isSetSceneName;
	static List<string> loadedSceneList = new List<string>();

	[MethodImpl (MethodImplOptions.NoInlining)]
	void Awake ()
	{
		isUnlocked = false;
		Phy_Chu_Labs.init ();
	}
	
	// Use this for initialization

	[MethodImpl (MethodImplOptions.NoInlining)]
	void Start ()
	{
		isUnlocked = false;

		// The Text on the object named "MyDebug" is the status line that all later messages are
		// written to.
		gmeText = GameObject.Find ("MyDebug"); 

		if (gmeText == null)
		{
			Debug.Log ("inited");
		}

		text = gmeText.GetComponent<Text> ();  		
		text.text = "Init Successfully!";  

		// Calls the JavaScript function "testcall" in the hosting page, so the page knows the
		// player is ready.
		Application.ExternalCall ("testcall", "");
		QualitySettings.SetQualityLevel (3);
		QualitySettings.antiAliasing = 4;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	void Update ()
	{
		
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void TmpButton ()
	{
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void WinFormSetShowType (string parameter)
	{
		strShowType = parameter;
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void WinFormSetPathType (string parameter)
	{
		if (parameter == "fullpath") {
			isFullPath = true;
		} else {
			isFullPath = false;
		}
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void WinFormSetSceneName (string parameter)
	{
		strSceneName = parameter;
		isSetSceneName = true;
	}
	// 转到实验操作场景

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void LoadLab3DSceneByButton ()
	{
		// The lab button unlocks directly, with no date check, before it switches scenes by build
		// index 1.
		isUnlocked = true;

		text.text = "全景漫游" ;
		strSceneName = "PHYSICSLAB";

		Lab3D.currentSceneName = "Marssim";
		Lab3D.currentSceneTitleName = "物理实验室";
		Lab3D.currentSceneType = "WalkMarvion";

		Application.LoadLevel (1);
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator LoadLab3DScene (string path)
	{
       yield return new WaitForEndOfFrame();
    }

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator LoadSceneFromMemory (byte[] sData, string level)
	{
		AssetBundleCreateRequest LoadScene = AssetBundle.LoadFromMemoryAsync (sData);

		yield return LoadScene;

		if (level != string.Empty) {
			Application.LoadLevel (level);
		}
	}

	// 载入AST资源 通过传入资源路径和文件名中的变量名(通过内存流载入)

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void LoadLab3DAssetbundle (string path, string astName)
	{
		if (isUnlocked == false) {
			text.text = "请解锁后再获取资源，谢谢。";
			return;
		}

		// The path is relative to Application.dataPath and read as a local file URL.
		string fullPath = "file://" + Application.dataPath + "/" + path;

		WWW data = new WWW (fullPath);
		StartCoroutine (LoadLab3DAssetbundleData (data, path, astName));
	}

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator LoadLab3DAssetbundleData (WWW data, string path, string astName)
	{
		yield return data;

		// A failed or empty download stops the chain here, so nothing is decoded.
		if (data.error != null || data.size <= 0) {
			Debug.LogError ("Resource Not Found!(Might be an Unpacked Resource)");
			yield break;
		}

		string fileNum;
		// Keeps the last path segment; the asset name drops its last five characters, e.g.
		// "labs/phy01_pack" gives "phy01.ast".
		if (path.LastIndexOf ("/") != -1) {
			fileNum = path.Substring (path.LastIndexOf ("/") + 1, path.Length - path.LastIndexOf ("/") - 1);
		} else {
			fileNum = path;
		}

		TextAsset asset = data.assetBundle.LoadAsset (fileNum.Substring (0, fileNum.Length - 5) + ".ast", typeof(TextAsset)) as TextAsset;
		byte[] bytes = asset.bytes;

		// The file layout is a LabData.fileHead-sized header, then a 36-byte key, then the
		// payload. For a 100-byte file with a 4-byte header, the key is bytes 4 to 39 and sData
		// holds the 60 bytes from 40.
		int head = LabData.fileHead.Length;
		byte[] aesKey = new byte[36];
		byte[] sData;
		for (int i = 0, j = head; i < 36; i++, j++) {
			aesKey [i] = bytes [j];
		}
		LabData.PasswordUNLock (aesKey, aesKey.Length);
		sData = new byte[bytes.Length - LabData.fileHead.Length - 36];
		for (int i = 0; i < sData.Length; i++) {
			sData [i] = bytes [i + LabData.fileHead.Length + 36];
		}
		LabData.BytesUNLockAssets (sData, sData.Length, aesKey, aesKey.Length);
		StartCoroutine (LoadAssetBundleFromMemory (sData, astName));  
	}

	//加载Assetbundle的AST文件，传入文件和文件名中的关键字判断是物理实验室的黑球材质还是实验场景

	[MethodImpl (MethodImplOptions.NoInlining)]
	IEnumerator LoadAssetBundleFromMemory (byte[] sData, string astName)
	{
		AssetBundleCreateRequest loading;

		loading = AssetBundle.LoadFromMemoryAsync (sData);
		yield return loading;

		// Only astName "0" is kept, stored in Lab3D.astPhy_Chu_Notes; any other name is only
		// logged.
		if (loading != null) {
			// 为0 代表物理实验室的黑球材质
			if (astName == "0") {
				Lab3D.astPhy_Chu_Notes = loading.assetBundle;
			} else {
				Debug.LogError ("Not a known assetbundle,auto-routine");
			}
		} else {
			Debug.LogError ("No Assetbundle Loaded");
		}

		Debug.Log ("AssetBundle loaded");
	}
	
	// WinForm中程序算出公式后通过该处检测得出正确与否

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void winFormSaid (string parameter)
	{
		// The first three characters are the key and index 3 is a separator, so byte parsing
		// starts at index 4. For "abc_12_34" there are two underscores, bData gets two slots and
		// ends as {12, 34}; the last number is stored when i reaches the final character.
		string key = parameter.Substring (0, 3);

		int byteCount = 0;
		for (int i = 0; i < parameter.Length; i++) {
			if (parameter.Substring (i, 1) == "_") {
				byteCount++;
			}
		}

		byte[] bData = new byte[byteCount];
		int bPos = 0;
		string number = string.Empty;
		for (int i = 4; i < parameter.Length; i++) {
			if (parameter.Substring (i, 1) != "_") {
				number += parameter.Substring (i, 1);
			} else {
				bData [bPos] = (byte)int.Parse (number);
				number = string.Empty;
				bPos++;
			}
			if (i == parameter.Length - 1) {
				bData [bPos] = (byte)int.Parse (number);
				bPos++;
			}
		}

		byte[] keyBytes = System.Text.Encoding.Default.GetBytes (key);
		int keyPos = 0;
		for (int i = 0; i < bData.Length; i++) {
			if (keyPos >= keyBytes.Length) {
				keyPos = 0;
			}
			// Each byte is XORed with the key byte at keyPos.
			bData [i] ^= keyBytes [keyPos];
		}

		string decoded = System.Text.Encoding.Default.GetString (bData);
		DateTime now = DateTime.Now;
		string today = now.ToString ("yyyyMMdd");

		// The decoded text is an eight-digit yyyyMMdd date followed by an integer. The app unlocks
		// only when the date equals the local date today.
		extDate = decoded.Substring (0, today.Length);
		extTickCount = int.Parse (decoded.Substring (today.Length, decoded.Length - today.Length));

		if (decoded.Substring (0, today.Length) == today) {
			isUnlocked = true;
		}

		if (isUnlocked) {
			text.text = "已解锁";
			isSetSceneName = false;
		} else {
			text.text = "请提交校验数据";
		}
	}

	// 载入场景文件

	[MethodImpl (MethodImplOptions.NoInlining)]
	public void winFormLoadScene (string sceneName)
	{
		// The format is a digit key, a separator, underscore-joined byte values, a separator, and
		// a three-character key. E.g. "2_65_66_xyz" has three underscores, so phaseCount is 2.
		// Parsing runs from index 2 to 6 and yields {65, 66}, with cryptKey 2 and key2 "xyz".
		string key1 = sceneName.Substring (0, 1);
		string key2 = sceneName.Substring (sceneName.Length - 3, 3);
		string key3 = "SCENE_KEY_PLACEHOLDER";

		int cryptKey = int.Parse (key1);

		int phaseCount = 0;
		for (int i = 0; i < sceneName.Length; i++) {
			if (sceneName.Substring (i, 1) == "_") {
				phaseCount++;
			}
		}
		phaseCount--;

		byte[] cryptKey1 = System.Text.Encoding.Default.GetBytes (key2);
		byte[] cryptKey2 = System.Text.Encoding.Default.GetBytes (key3);
		string a = string.Empty;

		byte[] bData = new byte[phaseCount];
		int dataPos = 0;
		for (int cryptPos = 2; cryptPos < sceneName.Length - 4; cryptPos++) {
			if (sceneName.Substring (cryptPos, 1) != "_") {
				a += sceneName.Substring (cryptPos, 1);
			} else {
				bData [dataPos] = (byte)int.Parse (a);
				a = string.Empty;
				dataPos++;
			}
			if (cryptPos == sceneName.Length - 5) {
				bData [dataPos] = (byte)int.Parse (a);
				dataPos++;
			}
		}

		int keyPos = 0;
		for (int i = 0; i < bData.Length; i++) {
			if (keyPos >= cryptKey1.Length) {
				keyPos = 0;
			}
			bData [i] ^= cryptKey1 [keyPos];
		}

		keyPos = 0;
		for (int i = 0; i < bData.Length; i++) {
			if (keyPos >= cryptKey2.Length) {
				keyPos = 0;
			}
			// The second pass leaves a byte unchanged when its index modulo 5 equals the leading
			// digit.
			if (i % 5 != cryptKey) {
				bData [i] ^= cryptKey2 [keyPos];
			}
		}

		StartCoroutine (LoadLab3DScene (System.Text.Encoding.Default.GetString (bData)));
	}
}
