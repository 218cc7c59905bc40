using UnityEngine;

/// <summary>
/// Drives four digit slots and three decimal-point markers from Value, redrawn every frame.
/// </summary>
public class Common_Digit_4_S : MonoBehaviour
{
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

	private GameObject GetChild(string childName)
	{
		foreach (Transform transform in this.gameObject.transform)
		{
			if (transform.gameObject.name == childName)
			{
				return transform.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Example: 1.5 becomes "1.500", is trimmed to "1.5", then padded to "001.5". The dot sits at
	/// index 3, so Point1 lights and the digits read 0015.
	/// </summary>
	private void UpdateShowUnsigned4()
	{
		float num;
		if (this.Value >= 10000f)
		{
			num = 9999f;
		}
		else if (this.Value <= 0.0001)
		{
			num = 0f;
		}
		else
		{
			num = this.Value;
		}
		string text = num.ToString("F3");
		while (text[text.Length - 1] == '0')
		{
			text = text.Substring(0, text.Length - 1);
		}
		while (text.Length < 5)
		{
			text = "0" + text;
		}
		int startIndex = text.IndexOf('.');
		this.Point1.SetActive(startIndex == 3);
		this.Point2.SetActive(startIndex == 2);
		this.Point3.SetActive(startIndex == 1);
		text = text.Substring(0, startIndex) + text.Substring(startIndex + 1, text.Length - startIndex - 1);
		this.Number4.Value = text[0];
		this.Number3.Value = text[1];
		this.Number2.Value = text[2];
		this.Number1.Value = text[3];
	}

	private void UpdateShowSigned3()
	{
		bool flag = this.Value < 0f;
		float num = Mathf.Abs(this.Value);
		if (num >= 1000f)
		{
			num = 999f;
		}
		else if (num <= 0.001)
		{
			num = 0f;
		}
		string text = num.ToString("F2");
		while (text[text.Length - 1] == '0')
		{
			text = text.Substring(0, text.Length - 1);
		}
		while (text.Length < 4)
		{
			text = "0" + text;
		}
		// The "000." check keeps a zero readout from showing a minus sign.
		if (flag && text != "000.")
		{
			text = "-" + text;
		}
		else
		{
			text = "0" + text;
		}
		int num2 = text.IndexOf('.');
		this.Point1.SetActive(num2 == 3);
		this.Point2.SetActive(num2 == 2);
		this.Point3.SetActive(num2 == 1);
		text = text.Substring(0, num2) + text.Substring(num2 + 1, text.Length - num2 - 1);
		this.Number4.Value = text[0];
		this.Number3.Value = text[1];
		this.Number2.Value = text[2];
		this.Number1.Value = text[3];
	}

	/// <summary>
	/// The bands are chosen so each formatted value fits four slots, as in 3.14159 giving "3.142"
	/// or 12.5 giving "12.50".
	/// </summary>
	private void UpdateShowSigned4()
	{
		string text;
		if (this.Value <= -999f)
		{
			text = "----";
		}
		else if (this.Value <= -100f)
		{
			text = this.Value.ToString("F0");
		}
		else if (this.Value <= -10f)
		{
			text = this.Value.ToString("F1");
		}
		else if (this.Value <= -0.01)
		{
			text = this.Value.ToString("F2");
		}
		else if (this.Value < 0.001)
		{
			text = "0.000";
		}
		else if (this.Value < 10f)
		{
			text = this.Value.ToString("F3");
		}
		else if (this.Value < 100f)
		{
			text = this.Value.ToString("F2");
		}
		else if (this.Value < 1000f)
		{
			text = this.Value.ToString("F1");
		}
		else if (this.Value < 9999f)
		{
			text = this.Value.ToString("F0");
		}
		else
		{
			text = "----";
		}
		// A dot index of 1, 2 or 3 picks Point3, Point2 or Point1. The dot is then cut out so the
		// four remaining characters map one to one onto the slots.
		int num = text.IndexOf('.');
		if (num >= 0)
		{
			this.Point1.SetActive(num == 3);
			this.Point2.SetActive(num == 2);
			this.Point3.SetActive(num == 1);
			text = text.Substring(0, num) + text.Substring(num + 1, text.Length - num - 1);
		}
		else
		{
			this.Point1.SetActive(false);
			this.Point2.SetActive(false);
			this.Point3.SetActive(false);
		}
		// Number4 holds the leftmost character and Number1 the rightmost.
		this.Number4.Value = text[0];
		this.Number3.Value = text[1];
		this.Number2.Value = text[2];
		this.Number1.Value = text[3];
	}
}
