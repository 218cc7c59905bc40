/*
 * Shows the float Value on four child digit components and three decimal-point objects, once per
 * frame. Start finds the children by name, and Update formats Value into a string. Each formatter
 * then drops the '.' and writes the first four characters to the digits, Number4 getting the
 * leftmost. It turns on the point object that matches where the dot fell. Update only calls the
 * signed four-digit formatter; the other two use the same string-to-digits scheme.
 */
using UnityEngine;

public class Common_Digit_4_S : MonoBehaviour
{
	/// <summary>
	/// Range only limits the Inspector slider; the formatters still handle values outside it.
	/// </summary>
	[Range(-999f, 9999f)]
	[SerializeField]
	public float Value;
	private Common_Digit_Number_S Number1;
	private Common_Digit_Number_S Number2;
	private Common_Digit_Number_S Number3;
	private Common_Digit_Number_S Number4;
	private GameObject Point1;
	private GameObject Point2;
	private GameObject Point3;

	/// <summary>
	/// All seven children must exist by these names, because the update methods use them without
	/// null checks.
	/// </summary>
	private void Start()
	{
		this.Number1 = this.GetChild("NUMBER_FIRST").GetComponent<Common_Digit_Number_S>();
		this.Number2 = this.GetChild("NUMBER_SECOND").GetComponent<Common_Digit_Number_S>();
		this.Number3 = this.GetChild("NUMBER_THIRD").GetComponent<Common_Digit_Number_S>();
		this.Number4 = this.GetChild("NUMBER_FOURTH").GetComponent<Common_Digit_Number_S>();
		this.Point1 = this.GetChild("POINT_1");
		this.Point2 = this.GetChild("POINT_2");
		this.Point3 = this.GetChild("POINT_3");
	}

	private void Update()
	{
		this.UpdateShowSigned4();
	}

	/// <summary>
	/// Searches only direct children and returns the first exact name match, or null.
	/// </summary>
	private GameObject GetChild(string childName)
	{
		foreach (Transform tranChild in this.gameObject.transform)
		{
			if (tranChild.gameObject.name == childName)
			{
				return tranChild.gameObject;
			}
		}
		return null;
	}

	private void UpdateShowUnsigned4()
	{
		float fClamped;
		if (this.Value >= 10000f)
		{
			fClamped = 9999f;
		}
		else if (this.Value <= 0.0001)
		{
			fClamped = 0f;
		}
		else
		{
			fClamped = this.Value;
		}
		string strDigits = fClamped.ToString("F3");
		// Trailing zeros are trimmed and the string is left-padded so a short number still fills
		// the digits. Example: 12.5 becomes "12.500", then "12.5", then "012.5", so Point1 lights
		// and the digits read 0125.
		while (strDigits[strDigits.Length - 1] == '0')
		{
			strDigits = strDigits.Substring(0, strDigits.Length - 1);
		}
		while (strDigits.Length < 5)
		{
			strDigits = "0" + strDigits;
		}
		int startIndex = strDigits.IndexOf('.');
		this.Point1.SetActive(startIndex == 3);
		this.Point2.SetActive(startIndex == 2);
		this.Point3.SetActive(startIndex == 1);
		strDigits = strDigits.Substring(0, startIndex) + strDigits.Substring(startIndex + 1, strDigits.Length - startIndex - 1);
		this.Number4.Value = strDigits[0];
		this.Number3.Value = strDigits[1];
		this.Number2.Value = strDigits[2];
		this.Number1.Value = strDigits[3];
	}

	private void UpdateShowSigned3()
	{
		bool bNegative = this.Value < 0f;
		float fClamped = Mathf.Abs(this.Value);
		if (fClamped >= 1000f)
		{
			fClamped = 999f;
		}
		else if (fClamped <= 0.001)
		{
			fClamped = 0f;
		}
		string strDigits = fClamped.ToString("F2");
		while (strDigits[strDigits.Length - 1] == '0')
		{
			strDigits = strDigits.Substring(0, strDigits.Length - 1);
		}
		while (strDigits.Length < 4)
		{
			strDigits = "0" + strDigits;
		}
		// Zero formats to "000." here, so a tiny negative value is not shown with a minus sign.
		if (bNegative && strDigits != "000.")
		{
			strDigits = "-" + strDigits;
		}
		else
		{
			strDigits = "0" + strDigits;
		}
		int iDot = strDigits.IndexOf('.');
		this.Point1.SetActive(iDot == 3);
		this.Point2.SetActive(iDot == 2);
		this.Point3.SetActive(iDot == 1);
		strDigits = strDigits.Substring(0, iDot) + strDigits.Substring(iDot + 1, strDigits.Length - iDot - 1);
		this.Number4.Value = strDigits[0];
		this.Number3.Value = strDigits[1];
		this.Number2.Value = strDigits[2];
		this.Number1.Value = strDigits[3];
	}

	private void UpdateShowSigned4()
	{
		string strDigits;
		// Each band picks a decimal count that gives four digit characters. Example: -12.34 with
		// F1 gives "-12.3", the dot at index 3 lights Point1, and the digits read -123.
		if (this.Value <= -999f)
		{
			strDigits = "----";
		}
		else if (this.Value <= -100f)
		{
			strDigits = this.Value.ToString("F0");
		}
		else if (this.Value <= -10f)
		{
			strDigits = this.Value.ToString("F1");
		}
		else if (this.Value <= -0.01)
		{
			strDigits = this.Value.ToString("F2");
		}
		else if (this.Value < 0.001)
		{
			strDigits = "0.000";
		}
		else if (this.Value < 10f)
		{
			strDigits = this.Value.ToString("F3");
		}
		else if (this.Value < 100f)
		{
			strDigits = this.Value.ToString("F2");
		}
		else if (this.Value < 1000f)
		{
			strDigits = this.Value.ToString("F1");
		}
		else if (this.Value < 9999f)
		{
			strDigits = this.Value.ToString("F0");
		}
		else
		{
			strDigits = "----";
		}
		int iDot = strDigits.IndexOf('.');
		if (iDot >= 0)
		{
			this.Point1.SetActive(iDot == 3);
			this.Point2.SetActive(iDot == 2);
			this.Point3.SetActive(iDot == 1);
			strDigits = strDigits.Substring(0, iDot) + strDigits.Substring(iDot + 1, strDigits.Length - iDot - 1);
		}
		else
		{
			this.Point1.SetActive(false);
			this.Point2.SetActive(false);
			this.Point3.SetActive(false);
		}
		this.Number4.Value = strDigits[0];
		this.Number3.Value = strDigits[1];
		this.Number2.Value = strDigits[2];
		this.Number1.Value = strDigits[3];
	}
}
