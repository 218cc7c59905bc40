/*
 * Toggles a see-through view of this object's meshes. Start caches every descendant transform,
 * then hides the slider and any direct children whose names start with "Lighting". Each call to
 * Transparentmothd flips the static flag s. Turning it on shows the slider and the lights,
 * disables PartNameShow and every Highlighter, switches each material to alpha blending and tints
 * the button orange. Turning it off reverses all of these. Update sets each material's alpha to
 * half the slider value on every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using HighlightingSystem;
using UnityEngine.UI;

public class TransparentShow : MonoBehaviour {

	private const string ButtonName = "TransparentButton";

	public Transform[] Transparentgme;
	public List<Transform> Light = new List<Transform>();
	/// <summary>
	/// s is static, so every instance reads and writes the same flag; Start resets it to false.
	/// </summary>
	public static bool s = false;
    private GameObject _slider;
	private float value;
	/// <summary>
	/// The slider is looked up here because Start deactivates it, and GameObject.Find does not
	/// return inactive objects.
	/// </summary>
	void Awake()
    {
	    _slider = GameObject.Find("Slider_");
    }
    
	void Start () {
		s = false;
		_slider.SetActive(false);
		// This includes the Lighting children, because they are still active at this point; the
		// material loops skip any descendant named "Lighting…".
		Transparentgme = GetComponentsInChildren<Transform>();
		foreach (Transform child in transform)
		{
			if(child.name.StartsWith("Lighting"))
			{
				Light.Add(child);
				child.gameObject.SetActive(false);
			}
		}
	}

	public void Transparentmothd()
	{
		// The slider is reset to 1, so Update sets alpha to 1 × 0.5 = 0.5 on the next frame, which
		// replaces the 0 written at the end of the loop below.
		_slider.GetComponent<Slider>().value = 1f;
		if (s == false)
		{
			_slider.SetActive(true);
			foreach (Transform child in Light)
			{
				child.gameObject.SetActive(true);
			}
			if (gameObject.GetComponent<PartNameShow>() != null)
			{
				GetComponent<PartNameShow>().enabled = false;
			}

			Transform[] temprend = Transparentgme;
			for (int z = 0; z < temprend.Length; z++)
			{
				HighlightingSystem.Highlighter temp = temprend[z].GetComponent<HighlightingSystem.Highlighter>();
				if(temp != null)
				{
					temp.enabled = false;											   //关闭高光
				}
			}
			Material[] mate = null;
			for (int i = 0; i < Transparentgme.Length; i++)
			{
				if(Transparentgme[i].GetComponent<MeshRenderer>() != null)
				{
					if (Transparentgme[i].name.StartsWith("Lighting")) continue;
					// Renderer.materials returns per-renderer material instances, so these edits
					// leave the shared material assets unchanged.
					mate = Transparentgme[i].GetComponent<Renderer>().materials;
					for (int j = 0; j < mate.Length; j++)
					{
						Material temp = mate[j];

						temp.SetFloat("_Mode",2);                                       //渲染模式有Opaque，Cutout，Fade，Transparent

						temp.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);        //混合模式

						temp.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);//混合模式

						temp.SetInt("_ZWrite", 0);                                      //关闭深度写入

						temp.DisableKeyword("_ALPHATEST_ON");                           //禁用shader属性

						temp.EnableKeyword("_ALPHABLEND_ON");                           //启用shader属性

						temp.DisableKeyword("_ALPHAPREMULTIPLY_ON");                    //禁用shader属性

						// The Transparent queue is drawn after opaque geometry, so the faded
						// meshes blend over what is behind them.
						temp.renderQueue = (int)UnityEngine.Rendering.RenderQueue.Transparent;

						Color c = temp.color;
						temp.color = new Color (c.r, c.g, c.b, 0);                    //透明度改为0
					}
				}
			}
			ColorBlock colors = GameObject.Find(ButtonName).GetComponent<Button>().colors;
			colors.normalColor = new Color(0.94509804f, 0.56078434f, 0.21568628f, 1f);
			GameObject.Find(ButtonName).GetComponent<Button>().colors = colors;
			s = true;
		}
		else
		{
			_slider.SetActive(false);
			foreach (Transform child in Light)
			{
				child.gameObject.SetActive(false);
			}
            if (gameObject.GetComponent<PartNameShow>() != null)
            {
                GetComponent<PartNameShow>().enabled = true;
            }

			Transform[] temprend = Transparentgme;
			for (int a = 0; a < temprend.Length; a++){
				HighlightingSystem.Highlighter temp = temprend [a].GetComponent<HighlightingSystem.Highlighter> ();
				if (temp != null) {
					temp.enabled = true;											 //高光灯开启
				}
			}
			Material[] mate = null;
			for (int i = 0; i < Transparentgme.Length; i++)
			{
				if(Transparentgme[i].GetComponent<MeshRenderer>() != null)
				{
					if (Transparentgme[i].name.StartsWith("Lighting")) continue;
					mate = Transparentgme[i].GetComponent<Renderer>().materials;
					for (int j = 0; j < mate.Length; j++)
					{				 //从新赋回shader 原始模式
						Material temp = mate[j];

						// These blend, ZWrite and keyword settings put the material back into
						// opaque rendering.
						temp.SetFloat("_Mode",0);											//渲染模式

						temp.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);

						temp.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);

						temp.SetInt("_ZWrite", 1);											//开启深度写入

						temp.DisableKeyword("_ALPHATEST_ON");

						temp.DisableKeyword("_ALPHABLEND_ON");

						temp.DisableKeyword("_ALPHAPREMULTIPLY_ON");

						// 2000 is Unity's Geometry queue for opaque objects; see-through mode used
						// the Transparent queue.
						temp.renderQueue = 2000;
					}
				}
			}
			ColorBlock colors = GameObject.Find(ButtonName).GetComponent<Button>().colors;
			colors.normalColor = new Color(1f, 1f, 1f, 1f);
			GameObject.Find(ButtonName).GetComponent<Button>().colors = colors;
			s = false;
		}
	}
	void Update () {	
		// If the slider is missing, value keeps its last reading, which starts at 0.
		if (_slider != null)
		{
            value = _slider.GetComponent<Slider>().value;

        }

        // This loop runs on every frame whether s is true or false.
        Material[] mate = null;
		for (int i = 0; i < Transparentgme.Length; i++)
		{
			if(Transparentgme[i].GetComponent<MeshRenderer>() != null)
			{
				if (Transparentgme[i].name.StartsWith("Lighting")) continue;
				mate = Transparentgme[i].GetComponent<Renderer>().materials;
				for (int j = 0; j < mate.Length; j++)
				{
					Material temp = mate[j];
					
					Color c = temp.color;
					// Example: a slider value of 0.6 gives alpha 0.3.
					temp.color = new Color (c.r, c.g, c.b,value*0.5f);
				}
			}
		}
	}
}
