/*
 * Scrolls the water material's wave offset over time so its waves appear to move, and reports the
 * object's world height. Each frame it scales the material's wave speed by elapsed time and wave
 * scale, then writes the wrapped result to the shared material, which affects every renderer using
 * it. ExecuteInEditMode makes this also run in the editor.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
    public WaterBasic()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
        {
            Renderer component = GetComponent<Renderer>();
            if (!component)
            {
                return;
            }
            Material sharedMaterial = component.sharedMaterial;
            if (!sharedMaterial)
            {
                return;
            }
            Vector4 vector = sharedMaterial.GetVector("WaveSpeed");
            float num = sharedMaterial.GetFloat("_WaveScale");
            float num2 = Time.time / 20f;
            Vector4 vector2 = vector * (num2 * num);
            // Example: with Time.time 40 and _WaveScale 0.5 the factor is 2 * 0.5 = 1, so a speed
            // x of 3.2 gives 3.2, which Repeat wraps to 0.2; each component stays in [0,1).
            Vector4 v = new Vector4(Mathf.Repeat(vector2.x, 1f), Mathf.Repeat(vector2.y, 1f), Mathf.Repeat(vector2.z, 1f), Mathf.Repeat(vector2.w, 1f));
            sharedMaterial.SetVector("_WaveOffset", v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
    public float GetWaterPostion()
        {
            return base.gameObject.transform.position.y;
        }
    }
}
