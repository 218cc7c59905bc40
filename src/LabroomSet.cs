/*
 * Sets up a lab-room scene in Unity. On start it turns on the sun light and the outside objects,
 * assigns the window material, and swaps shaders and colors on the desk, drawer, wall, board and
 * floor materials. It subscribes to CameraMain_S.OnQualityChanged so that quality level 2 moves
 * the desk-top material to another shader. On the first LateUpdate only, it hides one logo object
 * and may show the outside lab object.
 */
using System;
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

public class LabroomSet : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		light_Sun.gameObject.SetActive(true);
		this.gmeOutSide.SetActive(true);
		this.gmeChuangZi.GetComponent<MeshRenderer>().material = this.matBoLi_ChuangZi1;
		// Several materials get the shader found under this same key. Shader.Find returns null
		// when no shader by that name is included in the build.
		this.matZhuoMian.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matZhuoMian.SetColor(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2848), new Color(0f, 0.3137255f, 0.30588236f));
		this.matZhuoKuang.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matChouTiMian.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matChouTiMian_Side.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matChouTiKuang.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matChouTiKuang_Side.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matQiang.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2864));
		this.matQiang.SetColor(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2848), new Color(1f, 1f, 0.9764706f));
		this.matHeiBan.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2828));
		this.matHeiBan.SetColor(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2848), new Color(0f, 0f, 0f));
		this.matFloor.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2864));
		// After this subscription, OnQualityChange runs each time the event is raised.
		CameraMain_S.OnQualityChanged += this.OnQualityChange;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// The flag starts true, so the body runs once, on the first LateUpdate after Start.
		if (!this.isFirstLateUpdate)
		{
			return;
		}
		this.isFirstLateUpdate = false;
		this.Logo_JALTAZO.SetActive(false);
		// IndexOf returns -1 when the substring is absent, so gmeLab_OutSide is shown only for
		// objects whose name lacks it.
		if (base.gameObject.name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2918)) == -1)
		{
			this.gmeLab_OutSide.SetActive(true);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnQualityChange(int i)
	{
		// Only level 2 changes anything. Other levels leave the shader chosen in Start, and
		// nothing here restores it after level 2.
		if (i != 2)
		{
			return;
		}
		this.matZhuoMian.shader = Shader.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2934));
		// Reapplies the same desk color used in Start after the shader swap.
		this.matZhuoMian.SetColor(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2848), new Color(0f, 0.3137255f, 0.30588236f));
	}

	public GameObject Logo_Front;

	public GameObject Logo_Text_Front;

	public GameObject Logo_Back;

	public GameObject Logo_Text_Back;

	public GameObject Logo_JALTAZO;

	public GameObject gmeLab_OutSide;

	public GameObject gmeReflectionProbe;

	public Light light_Sun;

	public Material matZhuoMian;

	public Material matZhuoKuang;

	public Material matChouTiMian;

	public Material matChouTiMian_Side;

	public Material matChouTiKuang;

	public Material matChouTiKuang_Side;

	public Material matQiang;

	public Material matFloor;

	public Material matBoLi_ChuangZi1;

	public Material matBoLi_ChuangZi2;

	public Material matHeiBan;

	public GameObject gmeChuangZi;

	public GameObject gmeOutSide;

	public GameObject gmeHeiBan;

	public GameObject gmeZhiDuBiao;

	public GameObject gmeKeChengBiao;

	/// <summary>
	/// Cleared by LateUpdate on its first run.
	/// </summary>
	private bool isFirstLateUpdate = true;
}
