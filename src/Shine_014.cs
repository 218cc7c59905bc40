/*
 * Every frame, Update looks up the HighlighterController on this same GameObject and calls its
 * MouseOver method. The empty Start and constructor add nothing to that.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shine_014 : MonoBehaviour
{
	// Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Shine_014()
    {
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () {
	
	}
	
	// Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update () {
        // GetComponent runs on each frame rather than being cached, so the component must stay
        // attached for the whole lifetime.
        GetComponent<HighlighterController>().MouseOver();
	}
}
