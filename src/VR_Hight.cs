/*
 * Highlights an object by appending a material loaded from Resources to every child renderer, and
 * removes it again later. Each frame it decides whether to highlight from ShowLine's selection
 * state, according to the mode in StateObj.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class VR_Hight : MonoBehaviour
{
	public int StateObj;

	public Color LightColor;

	private Material highlightMat;

	/// <summary>
	/// Holds 0 while no highlight is added and 1 while one is, so OpenHight and CloseHight never
	/// add or remove twice in a row.
	/// </summary>
	private int AddOrRemove;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		highlightMat = (Material)Resources.Load("ShowLine/LightMat", typeof(Material));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Mode 0 follows the selected object, mode 1 the NormalTr object, and mode 2 any selection
		// or VR UI; any other value falls to the VR UI, keyword and used-object checks below.
		if (StateObj == 0)
		{
			if (ShowLine.ObjInSelecting == base.gameObject)
			{
				OpenHight();
			}
			else
			{
				CloseHight();
			}
		}
		else if (StateObj == 1)
		{
			if (ShowLine.NormalTr == base.gameObject)
			{
				OpenHight();
			}
			else
			{
				CloseHight();
			}
		}
		else if (StateObj == 2)
		{
			if (ShowLine.ObjInSelecting != null || ShowLine.IsVRUI)
			{
				OpenHight();
			}
			else
			{
				CloseHight();
			}
		}
		else if (ShowLine.IsVRUI)
		{
			OpenHight();
		}
		else if (ShowLine.ShotObj != null && ShowLine.ShotObj.name == ShowLine.Keyword)
		{
			OpenHight();
		}
		else if (ShowLine.UseObj != null)
		{
			// The highlight is on when the used object carries VRGameObject or lacks TCControler.
			if (ShowLine.UseObj.GetComponent<VRGameObject>() != null || ShowLine.UseObj.GetComponent<TCControler>() == null)
			{
				OpenHight();
			}
			else
			{
				CloseHight();
			}
		}
		else
		{
			CloseHight();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenHight()
	{
		if (AddOrRemove != 0)
		{
			return;
		}
		AddOrRemove = 1;
		List<Material> list = null;
		Renderer renderer = null;
		Renderer[] componentsInChildren = GetComponentsInChildren<Renderer>();
		Renderer[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++)
		{
			renderer = array[i];
			if (!renderer)
			{
				continue;
			}
			// Each renderer gets the highlight appended as one extra material, e.g. two materials
			// become three.
			list = new List<Material>(renderer.sharedMaterials);
			list.Add(highlightMat);
			renderer.sharedMaterials = list.ToArray();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseHight()
	{
		if (AddOrRemove != 1)
		{
			return;
		}
		AddOrRemove = 0;
		List<Material> list = null;
		Renderer renderer = null;
		Renderer[] componentsInChildren = GetComponentsInChildren<Renderer>();
		Renderer[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++)
		{
			renderer = array[i];
			if (!renderer)
			{
				continue;
			}
			list = new List<Material>(renderer.sharedMaterials);
			// Only the last material is removed, and only when more than one remains, so a
			// renderer left with a single material is not changed.
			if (list.Count > 1)
			{
				list.RemoveAt(list.Count - 1);
				renderer.sharedMaterials = list.ToArray();
			}
		}
	}
}
