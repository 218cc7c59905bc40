/*
 * Syncs the labObj record with this object's transform on each update while running or paused.
 * Type 1 reads the scaled position and Euler angles out of the transform. Type 2 does the same
 * when unlinked; when linked, it derives its position from labObjOther1 and labObjOther2 and
 * pushes that position into the transform. Any other iType changes nothing.
 */
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DealObjDatasInUpdate_RuningAndPause()
	{
		if (this.iType == 1)
		{
			// Multiplying by dScale converts Unity units into labObj units, and the write-back at
			// the end divides to convert back.
			this.labObj.x = this.transform.position.x * NewtonCommon.dScale;
			this.labObj.y = this.transform.position.y * NewtonCommon.dScale;
			this.labObj.z = this.transform.position.z * NewtonCommon.dScale;
			this.labObj.rx = this.gameObject.transform.eulerAngles.x;
			this.labObj.ry = this.gameObject.transform.eulerAngles.y;
			this.labObj.rz = this.gameObject.transform.eulerAngles.z;
			return;
		}
		if (this.iType != 2)
		{
			return;
		}
		// With no linked records, type 2 behaves exactly like type 1.
		if (this.labObjOther1 == null && this.labObjOther2 == null)
		{
			this.labObj.x = this.transform.position.x * NewtonCommon.dScale;
			this.labObj.y = this.transform.position.y * NewtonCommon.dScale;
			this.labObj.z = this.transform.position.z * NewtonCommon.dScale;
			this.labObj.rx = this.gameObject.transform.eulerAngles.x;
			this.labObj.ry = this.gameObject.transform.eulerAngles.y;
			this.labObj.rz = this.gameObject.transform.eulerAngles.z;
			return;
		}
		if (this.labObjOther1 != null && this.labObjOther2 != null)
		{
			// Uses the midpoint of the two linked records, so y values of 4 and 2 give 3.
			this.labObj.x = (this.labObjOther1.x + this.labObjOther2.x) / 2.0;
			this.labObj.y = (this.labObjOther1.y + this.labObjOther2.y) / 2.0;
			this.labObj.z = (this.labObjOther1.z + this.labObjOther2.z) / 2.0;
		}
		else if (this.labObjOther1 != null)
		{
			this.labObj.x = this.labObjOther1.x;
			// Places the object one Unity unit below the single link: with dScale 10 and a linked
			// y of 50, this gives 40, which becomes a transform y of 4.
			this.labObj.y = this.labObjOther1.y - 1.0 * NewtonCommon.dScale;
			this.labObj.z = this.labObjOther1.z;
		}
		else
		{
			this.labObj.x = this.labObjOther2.x;
			this.labObj.y = this.labObjOther2.y - 1.0 * NewtonCommon.dScale;
			this.labObj.z = this.labObjOther2.z;
		}
		// Only the linked cases reach this line, and they set position only, leaving rotation
		// untouched.
		this.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
	}
}
