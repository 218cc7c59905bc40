/*
 * Copies limits set in the inspector into a Lab3D.TranslateControl that Start registers in
 * Lab3D.tranCtrls. Refresh later pushes edited fields onto that registered entry, so it only works
 * after Start has run.
 */
using UnityEngine;

//平移类型，与Lab3D.TranslateControl.type相同：0=平面 1=平面且限定最小最大 2=直线 3=线段内
public enum TranslateLimitType
{
    FREE = 0
}

public class TranslateControler : MonoBehaviour
{
    public TranslateLimitType LimitType;

    public bool IsLocal;

    public bool IsCheckMinMax;

    public Vector3 Position;

    public Vector3 Rotate;

    public Vector3 Min;
    public Vector3 Max;
    public Vector3 Begin;
    public Vector3 End;

    private Vector3 localPosition;

    private void Awake()
    {
    }

	void Start() {
		Lab3D.TranslateControl tc;
		tc = new Lab3D.TranslateControl ();
		tc.gameObject = this.gameObject;
		tc.isLocal = this.IsLocal;
		tc.type = (int)this.LimitType;
		tc.isCheckMinMax = this.IsCheckMinMax;

		tc.position = this.Position;
		tc.rotate = this.Rotate;
		tc.min = this.Min;
		tc.max = this.Max;
		tc.lineBegin = this.Begin;
		tc.lineEnd = this.End;

		Lab3D.tranCtrls.Add (tc);
		
		localPosition=gameObject.transform.localPosition;
	}
	
	/// <summary>
	/// Only objects tagged line are pinned. While on the TranslateHandle layer the current local
	/// position is recorded; otherwise the object is snapped back to the last recorded position
	/// each frame.
	/// </summary>
	void Update() {
		if(gameObject.tag!="line"){
			return;
		}
		if(gameObject.layer==LayerMask.NameToLayer("TranslateHandle")){
				localPosition=gameObject.transform.localPosition;
				return;
			}
		gameObject.transform.localPosition=localPosition;
	}

	public void Refresh() {
		Lab3D.TranslateControl tc;

		tc = Lab3D.FindTCByGameObject(this.gameObject);
		// This happens if Start has not yet run or no registered entry matches this object; the
		// message names the object and nothing is changed.
		if (tc == null)
		{
			print("无法刷新约束条件：" + gameObject.name);
			return;
		}
		
		tc.type = (int)this.LimitType;
		tc.isCheckMinMax = this.IsCheckMinMax;
		
		tc.position = this.Position;
		tc.rotate = this.Rotate;
		tc.min = this.Min;
		tc.max = this.Max;
		tc.lineBegin = this.Begin;
		tc.lineEnd = this.End;
		tc.isLocal = this.IsLocal;

	}
}
