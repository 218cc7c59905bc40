/*
 * Shows a message when this object is clicked, with extra scene changes for one particular object.
 * Each frame, Update picks a string for dushu by checking sy's cldname and cldname2 against fixed
 * values. On a press, Update shows a 4-second message. If this object's name matches one fixed
 * string, the message includes dushu, the controller's canvas is shown and three eye objects are
 * hidden; any other name gets a different message. Start must run first so that sy is set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class eye_033 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// GameObject.Find returns null if no object has that name, and the GetComponent call then
		// throws.
		this.sy = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36744)).GetComponent<shiyongwendujikenengfashengdecuowu>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// cldname is tested before cldname2 for each value, and the first match wins. If nothing
		// matches, dushu keeps its last value, which is null before any match.
		if (this.sy.cldname != null)
		{
			if (this.sy.cldname == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36710))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36762);
			}
			else if (this.sy.cldname2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36710))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36762);
			}
			else if (this.sy.cldname == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36726))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36772);
			}
			else if (this.sy.cldname2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36726))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36772);
			}
			else if (this.sy.cldname == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36782))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36800);
			}
			else if (this.sy.cldname2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36782))
			{
				this.dushu = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36800);
			}
		}
		// Runs only when ShowLine.NormalTr is this object, mouseState is 1, and no press has been
		// handled since mouseState was last 0.
		if (ShowLine.NormalTr == base.gameObject && Lab3D.mouseState == 1 && this.isFirstFrameDown)
		{
			this.isFirstFrameDown = false;
			if (base.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36810))
			{
				TiShiCtrl.instance.TiShiMessageSet(shiyongwendujikenengfashengdecuowu.instance.strLanguage4 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36836) + this.dushu, 4f);
				shiyongwendujikenengfashengdecuowu.instance.gmeCanvasShow.SetActive(true);
				shiyongwendujikenengfashengdecuowu.instance.eye_center.SetActive(false);
				shiyongwendujikenengfashengdecuowu.instance.eye_down.SetActive(false);
				shiyongwendujikenengfashengdecuowu.instance.eye_up.SetActive(false);
			}
			else
			{
				TiShiCtrl.instance.TiShiMessageSet(shiyongwendujikenengfashengdecuowu.instance.strLanguage5, 4f);
			}
			// Clearing NormalTr stops this branch from running again for the same selection.
			ShowLine.NormalTr = null;
		}
		if (Lab3D.mouseState == 0)
		{
			this.isFirstFrameDown = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnMouseUp()
	{
		// Has the same outcome as the Update branch, but runs on Unity's mouse-up over this object
		// without checking NormalTr or mouseState.
		if (base.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36810))
		{
			TiShiCtrl.instance.TiShiMessageSet(shiyongwendujikenengfashengdecuowu.instance.strLanguage4 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36836) + this.dushu, 4f);
			shiyongwendujikenengfashengdecuowu.instance.gmeCanvasShow.SetActive(true);
			shiyongwendujikenengfashengdecuowu.instance.eye_center.SetActive(false);
			shiyongwendujikenengfashengdecuowu.instance.eye_down.SetActive(false);
			shiyongwendujikenengfashengdecuowu.instance.eye_up.SetActive(false);
			return;
		}
		TiShiCtrl.instance.TiShiMessageSet(shiyongwendujikenengfashengdecuowu.instance.strLanguage5, 4f);
	}

	private string dushu;

	public shiyongwendujikenengfashengdecuowu sy;

	private GameObject hand;

	/// <summary>
	/// Starts false, so Update handles no press until a frame with mouseState 0 has set it.
	/// </summary>
	private bool isFirstFrameDown;
}
