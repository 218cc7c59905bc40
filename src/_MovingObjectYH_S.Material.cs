/*
 * Sets the look of a seven-part moving object from the settings in labObj. SetMaterial collects
 * the material of each arc and cube mesh and switches them between opaque and transparent by the
 * colour's alpha. It then picks a texture set by the albedo name, applies colour, metallic,
 * smoothness and emission values, and matches a child light to the emission. The one material
 * array is handed to ApplyTextures or ClearTextures, which treat every entry alike.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObjectYH_S : _MovingObject
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public override void SetMaterial()
  {
    // Reading Renderer.material gives each renderer its own material instance, so the edits below
    // change only this object's meshes. All later steps work on this one array of seven materials.
    Material[] materials = new Material[]
    {
      this.gme_Arc_R.GetComponent<MeshRenderer>().material,
      this.gme_Arc_Front.GetComponent<MeshRenderer>().material,
      this.gme_Arc_Back.GetComponent<MeshRenderer>().material,
      this.gmeCubeLeft.GetComponent<MeshRenderer>().material,
      this.gmeCubeRight.GetComponent<MeshRenderer>().material,
      this.gmeCubeTop.GetComponent<MeshRenderer>().material,
      this.gmeCubeBottom.GetComponent<MeshRenderer>().material
    };

    // Only an alpha of exactly 1 counts as opaque, so an alpha of 0.99 already selects
    // Transparent.
    Lab3D.RenderingMode renderingMode = this.labObj.colObject.a != 1f ? Lab3D.RenderingMode.Transparent : Lab3D.RenderingMode.Opaque;
    foreach (Material material in materials)
      Lab3D.SetMaterialRenderingMode(material, renderingMode);

    string albedo = this.labObj.strAlbedo;
    // A null albedo, or one that matches none of the names below, leaves each material's current
    // textures in place.
    if (albedo != null)
    {
      // Each recognised albedo name maps to one resource set. Most load a single texture, one adds
      // a second texture, two pass the same path for both of the last slots, and one name clears
      // all four slots instead.
      if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30982))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31102), null, null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28564))
        _MovingObjectYH_S.ClearTextures(materials);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30990))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31224), null, null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31000))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31292), null, null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31010))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31360), null, null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31020))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31428), null, null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31028))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31498), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31570), null);
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31036))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31656), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31728), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31728));
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31046))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31814), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31886), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31886));
      else if (albedo == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31056))
        _MovingObjectYH_S.ApplyTextures(materials, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31972), null, null);
    }

    // Colour and surface values are set after any texture change, on every material, whichever
    // albedo branch ran.
    foreach (Material material in materials)
    {
      material.color = this.labObj.colObject;
      material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32048), this.labObj.fMetallic);
      material.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(32070), this.labObj.fSmoothness);
      material.SetColor(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28702), this.labObj.colEmission);
    }

    // The light is found by name among the children of labObj.gmeObj and tinted with the emission
    // colour. Its intensity is the emission level times 8, so an emission level of 0.5 gives an
    // intensity of 4.
    Light light = Lab3D.GetChildGameObjectByName(this.labObj.gmeObj, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(34812)).GetComponent<Light>();
    light.color = this.labObj.colEmission;
    light.intensity = this.labObj.fEmissionLevel * 8f;
  }

  /// <summary>
  /// Loads from Resources once per slot for each material in turn. The primary path fills the first
  /// two texture slots, and a null tertiary or quaternary path sets that slot to null rather than
  /// keeping the old texture.
  /// </summary>
  private static void ApplyTextures(Material[] materials, string primaryPath, string tertiaryPath, string quaternaryPath)
  {
    foreach (Material material in materials)
    {
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31082), Resources.Load(primaryPath) as Texture);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28616), Resources.Load(primaryPath) as Texture);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31176), tertiaryPath != null ? Resources.Load(tertiaryPath) as Texture : null);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31196), quaternaryPath != null ? Resources.Load(quaternaryPath) as Texture : null);
    }
  }

  /// <summary>
  /// Sets to null the same four slots that ApplyTextures fills, on every material in the array.
  /// </summary>
  private static void ClearTextures(Material[] materials)
  {
    foreach (Material material in materials)
    {
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31082), null);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28616), null);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31176), null);
      material.SetTexture(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(31196), null);
    }
  }
}
