/*
 * Drives the global MegaModifiers.ThreadingOn flag: Start sets it true, and each T key press flips
 * a local copy and writes it back.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class MegaToggleMultiCore : MonoBehaviour
{
	bool Enabled = true;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		MegaModifiers.ThreadingOn = Enabled;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		if ( Input.GetKeyDown(KeyCode.T))
		{
			Enabled = !Enabled;
			MegaModifiers.ThreadingOn = Enabled;
		}
	}
}
