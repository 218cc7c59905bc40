/*
 * Empty marker behaviour; VR_Hight checks for it on ShowLine's used object when deciding whether
 * to highlight.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class VRGameObject : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}
}
