using System.Runtime.CompilerServices;
using UnityEngine;

public abstract class MonoBehaviourBase : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public I GetInterfaceComponent<I>(Component mb = null) where I : class
	{
		if (mb == null)
		{
			mb = this;
		}
		return mb.GetComponent(typeof(I)) as I;
	}
}
