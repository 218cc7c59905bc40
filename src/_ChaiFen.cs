/*
 * Toggles a model between an assembled layout and a taken-apart layout by tweening its parts, and
 * recolors a UI button to show which layout is active. Awake gathers the parts into the static
 * list, Start records their starting poses and target poses, and the Cf and ChaiFenFun toggles
 * move the parts out and back. Both toggles flip isFen and isChaifen together. Because the shared
 * state is static, the most recently started instance is the one that Cf drives. Start must run
 * before Cf is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _ChaiFen : MonoBehaviour
{
	public static List<Vector3> bujianpos = new List<Vector3>();

	public static List<Vector3> bujianros = new List<Vector3>();

	public static List<GameObject> Playgme = new List<GameObject>();

	public int PartCount;

	public static int num;

	private static Vector3[] mbpos;

	public static bool isFen;

	public static GameObject g;

	public Vector3[] endPos;

	public GameObject[] childs;

	public bool IsChangeChild_c;

	private Vector3[] firstPos;

	private Vector3[] firstRota;

	private int count;

	public static bool isChaifen = false;

	private void Awake()
	{
		// The lists are static, so they are cleared here so that entries left by an earlier
		// instance do not remain.
		Playgme.Clear();
		bujianpos.Clear();
		bujianros.Clear();
		foreach (Transform item in base.transform)
		{
			// Children whose names start with "Model" are skipped. Index i in Playgme pairs with
			// index i in bujianpos, bujianros and mbpos.
			if (!item.name.StartsWith("Model"))
			{
				Playgme.Add(item.gameObject);
			}
		}
		PartCount = Playgme.Count;
	}

	private void Start()
	{
		count = childs.Length;
		firstPos = new Vector3[count];
		firstRota = new Vector3[count];
		for (int i = 0; i < count; i++)
		{
			firstPos[i] = childs[i].transform.position;
			firstRota[i] = childs[i].transform.eulerAngles;
		}
		// mbpos[i] comes from the scene object named "Model"+i. For example, PartCount 3 looks up
		// Model0, Model1 and Model2. A missing object leaves its slot at Vector3.zero.
		mbpos = new Vector3[PartCount];
		// Both flags start true, so the first call to either toggle moves the parts to their
		// taken-apart positions.
		isFen = true;
		isChaifen = true;
		num = PartCount;
		g = base.gameObject;
		bujianpos.Clear();
		int i2;
		for (i2 = 0; i2 < PartCount; i2++)
		{
			bujianpos.Add(Playgme[i2].transform.position);
		}
		for (i2 = 0; i2 < PartCount; i2++)
		{
			GameObject model = GameObject.Find("Model" + i2);
			if (model != null)
			{
				mbpos[i2] = model.transform.position;
			}
		}
		for (i2 = 0; i2 < PartCount; i2++)
		{
			bujianros.Add(Playgme[i2].transform.eulerAngles);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Cf reads g, num, mbpos and the pose lists, all of which Start fills. Inside each loop pass
	/// it also tweens the whole group to the origin with a 90° Y rotation.
	/// </summary>
	public static void Cf()
	{
		if (isFen)
		{
			for (int i = 0; i < num; i++)
			{
				g.transform.GetChild(i).tag = "doNOTtouch";
				Lab3D.UpdatePlayerAndPlayerControl();
				iTween.RotateTo(g, new Vector3(0f, 90f, 0f), 0.2f);
				iTween.MoveTo(g, iTween.Hash("position", Vector3.zero, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic));
				iTween.MoveTo(Playgme[i], iTween.Hash("position", mbpos[i], "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
			}
			ColorBlock colors = GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors;
			// This color marks the taken-apart state. The else branch sets grey to mark the
			// assembled state.
			colors.normalColor = new Color(0.94509804f, 0.56078434f, 0.21568628f, 1f);
			GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors = colors;
			isFen = false;
			isChaifen = false;
		}
		else
		{
			for (int i = 0; i < num; i++)
			{
				g.transform.GetChild(i).tag = "doNOTtouch";
				Lab3D.UpdatePlayerAndPlayerControl();
				iTween.RotateTo(g, new Vector3(0f, 90f, 0f), 0.2f);
				iTween.MoveTo(g, iTween.Hash("position", Vector3.zero, "time", 0.2f, "easetype", iTween.EaseType.easeInOutCubic));
				// Rotations are restored instantly, and only the positions are tweened back to
				// their recorded starting points.
				g.transform.GetChild(i).transform.eulerAngles = bujianros[i];
				iTween.MoveTo(Playgme[i], iTween.Hash("position", bujianpos[i], "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
			}
			ColorBlock colors2 = GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors;
			colors2.normalColor = new Color(0.7882353f, 0.7882353f, 0.7882353f, 1f);
			GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors = colors2;
			isFen = true;
			isChaifen = true;
		}
	}

	/// <summary>
	/// ChaiFenFun needs endPos to hold at least count entries and the object to have at least count
	/// children. Both branches rotate the parts back to firstRota, so each part keeps its original
	/// orientation.
	/// </summary>
	public void ChaiFenFun()
	{
		base.transform.tag = "doNOTtouch";
		if (isChaifen)
		{
			for (int i = 0; i < count; i++)
			{
				base.transform.GetChild(i).tag = "doNOTtouch";
				iTween.MoveTo(childs[i], endPos[i], 0.5f);
				iTween.RotateTo(childs[i], firstRota[i], 0.5f);
			}
			Lab3D.UpdatePlayerAndPlayerControl();
			ColorBlock colors = GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors;
			colors.normalColor = new Color(0.94509804f, 0.56078434f, 0.21568628f, 1f);
			GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors = colors;
			isChaifen = false;
			isFen = false;
		}
		else
		{
			base.transform.tag = "doNOTtouch";
			for (int i2 = 0; i2 < count; i2++)
			{
				base.transform.GetChild(i2).tag = "doNOTtouch";
				iTween.MoveTo(childs[i2], iTween.Hash("position", firstPos[i2], "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
				iTween.RotateTo(childs[i2], firstRota[i2], 0.5f);
			}
			Lab3D.UpdatePlayerAndPlayerControl();
			ColorBlock colors2 = GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors;
			colors2.normalColor = new Color(0.7882353f, 0.7882353f, 0.7882353f, 1f);
			GameObject.Find("AppPanel/IconArray/Button_LinHuaChaiFen").GetComponent<Button>().colors = colors2;
			isChaifen = true;
			isFen = true;
		}
	}
}
