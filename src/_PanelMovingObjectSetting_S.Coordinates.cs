/*
 * Backs a settings dialog for a moving object. The OK button applies the settings and closes the
 * dialog. Two dropdowns switch the initial position and initial velocity between x/y/z fields and
 * magnitude/elevation/azimuth fields by converting whatever text is in the visible fields. A tab
 * button highlights one of four buttons and shows its panel. The shared isCanDropdown flag lets a
 * handler that fails to parse reset its dropdown without the reset redoing the conversion, because
 * setting Dropdown.value raises the change callback again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class _PanelMovingObjectSetting_S : MonoBehaviour
	{
	        // 确定

		public void OnOKClick()
		{
				// OnApply sets isApplyOK; on failure the dialog stays open so the input can be
				// corrected.
				OnApply();

				if(isApplyOK == false)
					return;

				Destroy(gameObject);
		}

			








	        // 出位置角度单位

		public void OnDropdownChuWeiYiChanged()
		{
			// This run was caused by a handler resetting the dropdown after a parse error. Consume
			// it, re-arm the flag and leave the fields untouched.
			if(isCanDropdown == false)
			{
				isCanDropdown = true;
				return;
			}


			// Value 0 asks for x/y/z, so the spherical fields are converted, with Y as the
			// vertical axis.
			if(DropdownChuWeiYi.value == 0)
			{
				// 直角坐标表达
			    

				double r2 = 0;

				try
				{
					double r = double.Parse(InputFieldWYR.text);
					r2 = r;
				}
				catch
				{
					// On bad input, focus the offending field and switch the dropdown back to 1.
					// The cleared flag makes the resulting callback a no-op, so the spherical
					// panel stays visible.
					Lab3D.ShowMessageBox("Error", 
										"invalid input for r.", 
										0, 
								InputFieldWYR );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 1;

					return;
				}

				// Negative distances are rejected; zero is accepted and yields the origin.
				if(r2 < 0)
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for r.", 
										0, 
								InputFieldWYR );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 1;

					return;
				}





				double j2_1 = 0;

				try
				{
					double j = double.Parse(InputFieldWYFYJ.text);
					j2_1 = j;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for angles to elevation.", 
										0, 
								InputFieldWYFYJ );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 1;

					return;
				}






				double j2_2 = 0;

				try
				{
					double j = double.Parse(InputFieldWYFWJ.text);
					j2_2 = j;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for angles to azimuth.", 
										0, 
								InputFieldWYFWJ );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 1;

					return;
				}



				double x2, y2, z2;
			

				// Worked example: r=2 and elevation 30 give y=1 and a horizontal length
				// rcos≈1.732. Azimuth 0 then gives x≈1.732 and z=0.
				y2 = r2 * Math.Sin(j2_1*Math.PI/180);

				double rcos;
				// When the elevation text equals one of the listed literal strings, the horizontal
				// length is set to exactly 0 instead of being computed.
				if( InputFieldWYFYJ.text == "<angle-1>" ||
					InputFieldWYFYJ.text == "<angle-2>" ||
					InputFieldWYFYJ.text == "<angle-3>" ||
					InputFieldWYFYJ.text == "<angle-4>" )
					rcos = 0;
				else
					rcos = r2 * Math.Cos(j2_1*Math.PI/180);

				// The same literal check sets only x to exactly 0; z is still computed from the
				// sine of the azimuth.
				if( InputFieldWYFWJ.text == "<angle-1>" ||
					InputFieldWYFWJ.text == "<angle-2>" ||
					InputFieldWYFWJ.text == "<angle-3>" ||
					InputFieldWYFWJ.text == "<angle-4>" )
					x2 = 0;
				else
					x2 = rcos  * Math.Cos(j2_2*Math.PI/180);

				z2 = rcos  * Math.Sin(j2_2*Math.PI/180);


				// The panels are swapped only after all three fields have parsed, so a failure
				// leaves the old view showing.
				gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(true);
				gmePanelChuWeiYiJiZuoBiao.SetActive(false);


				// Results are written as text formatted with Lab3D.strNumberRule. A later switch
				// parses this text again.
				InputFieldX.text = x2.ToString(Lab3D.strNumberRule);
				InputFieldY.text = y2.ToString(Lab3D.strNumberRule);
				InputFieldZ.text = z2.ToString(Lab3D.strNumberRule);
			}
			else
			{
				// 距离与角度表达


				double x1 = 0;

				// Value 1 asks for the spherical form, so x, y and z are parsed. Each failure
				// switches the dropdown back to 0.
				try
				{
					double x = double.Parse(InputFieldX.text);
					x1 = x;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for X.", 
										0, 
								InputFieldX );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 0;

					return;
				}







				double y1 = 0;

				try
				{
					double y = double.Parse(InputFieldY.text);
					y1 = y;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for Y.", 
										0, 
								InputFieldY );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 0;
	
					return;
				}




				double z1 = 0;

				try
				{
					double z = double.Parse(InputFieldZ.text);
					z1 = z;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for Z.", 
										0, 
								InputFieldZ );
					isCanDropdown = false;
					DropdownChuWeiYi.value = 0;

					return;
				}



				// Worked example: (3, 4, 0) gives r=5, elevation asin(4/5)≈53.13 degrees, and an
				// azimuth taken from (x, z).
				double r1 = Math.Sqrt(x1*x1+y1*y1+z1*z1);




				double j1_1 = 0;
				double j1_2 = 0;

				// For the zero vector both angles stay 0; otherwise y1/r1 would be 0/0.
				if(r1!=0)
				{
					j1_1 = Math.Asin(y1/r1)*180/Math.PI;
					// Math3D.XYToRad_double returns radians, which are converted to degrees for
					// the field.
					j1_2 = Math3D.XYToRad_double(x1, z1)*180/Math.PI;
				}



				gmePanelChuWeiYiZhiJiaoZuoBiao.SetActive(false);
				gmePanelChuWeiYiJiZuoBiao.SetActive(true);


				InputFieldWYR.text = r1.ToString(Lab3D.strNumberRule);
				InputFieldWYFYJ.text = j1_1.ToString(Lab3D.strNumberRule);
				InputFieldWYFWJ.text = j1_2.ToString(Lab3D.strNumberRule);
			}
		}





	        // 初速度单位

		public void OnDropdownChuSuDuChanged()
		{
			// Shares isCanDropdown with the position handler, so both consume the same one-shot
			// suppression.
			if(isCanDropdown == false)
			{
				isCanDropdown = true;
				return;
			}


			// Mirrors the position conversion, using speed, elevation and azimuth fields for the
			// velocity components.
			if(DropdownChuSuDu.value == 0)
			{
				// 直角坐标表达
			    

				double v2 = 0;

				try
				{
					double v = double.Parse(InputFieldSDV.text);
					v2 = v;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for speed.", 
										0, 
								InputFieldSDV );
					isCanDropdown = false;
					DropdownChuSuDu.value = 1;

					return;
				}

				// A negative speed is rejected in the same way as a negative distance.
				if(v2 < 0)
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for speed.", 
										0, 
								InputFieldSDV );
					isCanDropdown = false;
					DropdownChuSuDu.value = 1;

					return;
				}





				double j4_1 = 0;

				try
				{
					double j = double.Parse(InputFieldSDFYJ.text);
					j4_1 = j;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for angles to elevation.", 
										0, 
								InputFieldSDFYJ );
					isCanDropdown = false;
					DropdownChuSuDu.value = 1;

					return;
				}






				double j4_2 = 0;

				try
				{
					double j = double.Parse(InputFieldSDFWJ.text);
					j4_2 = j;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for angles to azimuth.", 
										0, 
								InputFieldSDFWJ );
					isCanDropdown = false;
					DropdownChuSuDu.value = 1;

					return;
				}



				double vx2, vy2, vz2;
			

				vy2 = v2 * Math.Sin(j4_1*Math.PI/180);

				double vcos;
				// The same literal-string check applies to the velocity elevation and forces the
				// horizontal speed to 0.
				if( InputFieldSDFYJ.text == "<angle-1>" ||
					InputFieldSDFYJ.text == "<angle-2>" ||
					InputFieldSDFYJ.text == "<angle-3>" ||
					InputFieldSDFYJ.text == "<angle-4>" )
					vcos = 0;
				else
					vcos = v2 * Math.Cos(j4_1*Math.PI/180);

				if( InputFieldSDFWJ.text == "<angle-1>" ||
					InputFieldSDFWJ.text == "<angle-2>" ||
					InputFieldSDFWJ.text == "<angle-3>" ||
					InputFieldSDFWJ.text == "<angle-4>" )
					vx2 = 0;
				else
					vx2 = vcos  * Math.Cos(j4_2*Math.PI/180);

				vz2 = vcos  * Math.Sin(j4_2*Math.PI/180);


				gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(true);
				gmePanelChuSuDuJiZuoBiao.SetActive(false);


				InputFieldVx.text = vx2.ToString(Lab3D.strNumberRule);
				InputFieldVy.text = vy2.ToString(Lab3D.strNumberRule);
				InputFieldVz.text = vz2.ToString(Lab3D.strNumberRule);
			}
			else
			{
				// 距离与角度表达


				double vx1 = 0;

				try
				{
					double vx = double.Parse(InputFieldVx.text);
					vx1 = vx;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for X.", 
										0, 
								InputFieldVx );
					isCanDropdown = false;
					DropdownChuSuDu.value = 0;

					return;
				}







				double vy1 = 0;

				try
				{
					double vy = double.Parse(InputFieldVy.text);
					vy1 = vy;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for Y.", 
										0, 
								InputFieldVy );
					isCanDropdown = false;
					DropdownChuSuDu.value = 0;
	
					return;
				}




				double vz1 = 0;

				try
				{
					double vz = double.Parse(InputFieldVz.text);
					vz1 = vz;
				}
				catch
				{
					Lab3D.ShowMessageBox("Error", 
										"invalid input for Z.", 
										0, 
								InputFieldVz );
					isCanDropdown = false;
					DropdownChuSuDu.value = 0;

					return;
				}



				// A zero velocity leaves both angles at 0, as the position branch does.
				double v1 = Math.Sqrt(vx1*vx1+vy1*vy1+vz1*vz1);




				double j3_1 = 0;
				double j3_2 = 0;

				if(v1!=0)
				{
					j3_1 = Math.Asin(vy1/v1)*180/Math.PI;
					j3_2 = Math3D.XYToRad_double(vx1, vz1)*180/Math.PI;
				}



				gmePanelChuSuDuZhiJiaoZuoBiao.SetActive(false);
				gmePanelChuSuDuJiZuoBiao.SetActive(true);


				InputFieldSDV.text = v1.ToString(Lab3D.strNumberRule);
				InputFieldSDFYJ.text = j3_1.ToString(Lab3D.strNumberRule);
				InputFieldSDFWJ.text = j3_2.ToString(Lab3D.strNumberRule);
			}
		}








		public void OnButtonWLCSDown()
		{
			// ColorBlock is a struct, so the edited copy must be assigned back for the button to
			// change.
			ColorBlock c = gmeButtonWLCS.GetComponent<Button>().colors;

			c.normalColor = Lab3D.colorOrangeButton;
			c.highlightedColor = Lab3D.colorOrangeButton;
			gmeButtonWLCS.GetComponent<Button>().colors = c;

			// The same copy is then changed to white with an orange highlight and given to the
			// other three buttons, so only WLCS shows as selected.
			c.normalColor = Color.white;
			c.highlightedColor = Lab3D.colorOrangeHighLight;
			gmeButtonXSSZ.GetComponent<Button>().colors = c;
			gmeButtonSZSZ.GetComponent<Button>().colors = c;
			gmeButtonBLLB.GetComponent<Button>().colors = c;


			// Exactly one of the four panels is active, matching the highlighted button.
			gmePanelWLCS.SetActive(true);
			gmePanelXSSZ.SetActive(false);
			gmePanelSZSZ.SetActive(false);
			gmePanelBLLB.SetActive(false);
		}
	}
