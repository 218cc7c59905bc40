/*
 * Behaviour with empty Start and Update hooks and a private path string.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class VR_Player_S : MonoBehaviour
{
	private string path;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}
}
