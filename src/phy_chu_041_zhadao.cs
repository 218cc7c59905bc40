/*
 * A clickable switch blade that toggles one bulb flag on bijiao15wji100wdengpao, choosing f100
 * when the object's name matches a fixed key and f24 otherwise. It toggles on mouse release, on
 * the press frame when ShowLine.ShotObj names this object, and once 0.2 seconds after a tagged
 * collider enters.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
public class phy_chu_041_zhadao : MonoBehaviour
{
	private float fTimeTriggleExit;

	private bool Isch;

	public bool isFirstFrameDown;

	public phy_chu_041_zhadao()
	{
		mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.imaUyeAzGScqL();
	}

	void Start()
	{
	}

	void Update()
	{
		// A zero time means no entry has happened yet, and Isch blocks repeats until the next
		// entry. For example, an entry at 3.0 s toggles on the first frame after 3.2 s.
		if (Time.time - fTimeTriggleExit > 0.2f && fTimeTriggleExit != 0f && !Isch)
		{
			if (gameObject.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38666))
			{
				bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;
			}
			else
			{
				bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;
			}
			Isch = true;
		}

		if (Lab3D.mouseState == 1)
		{
			// Press edge detection: mouseState 0 re-arms the flag, so holding the button toggles
			// only once.
			if (isFirstFrameDown)
			{
				isFirstFrameDown = false;
				if (ShowLine.ShotObj != null && ShowLine.ShotObj.name == base.transform.name)
				{
					if (gameObject.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38666))
					{
						bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;
					}
					else
					{
						bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;
					}
				}
			}
		}

		if (Lab3D.mouseState == 0)
		{
			isFirstFrameDown = true;
		}
	}

	private void OnMouseUp()
	{
		if (gameObject.name == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(38666))
		{
			bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;
		}
		else
		{
			bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31732))
		{
			fTimeTriggleExit = Time.time;
			Isch = false;
		}
	}
}
