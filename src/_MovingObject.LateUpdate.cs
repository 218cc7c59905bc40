/*
 * Part of a MonoBehaviour whose per-frame LateUpdate only calls RefreshDLX, while SetPropertyPanel
 * has an empty body.
 */
using System.Runtime.CompilerServices;


using System.Runtime.CompilerServices;

using UnityEngine;

using System.Security;
using System.Security.Cryptography;
using UnityEngine.UI;
using UnityEngine;

using UnityEngine.SceneManagement;


public partial class _MovingObject : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        // Unity runs LateUpdate after every Update each frame, so this call sees that frame's
        // Update changes.
        RefreshDLX();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPropertyPanel()
    {
    }


}
