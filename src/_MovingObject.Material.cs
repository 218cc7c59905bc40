/*
 * Restyles an object's body mesh from the settings held in labObj. A string style picks which
 * textures go into the body material's albedo, detail, normal and metallic-gloss slots. Colour,
 * metallic, smoothness and emission values from labObj are then copied onto the same material. The
 * emission colour and level also drive a Light on a child named "LIGHT" under labObj.gmeObj, so
 * the body's glow and the light it casts follow one setting. The method only reads labObj and
 * writes to gmeBody's material and that Light, so it can be called again whenever those settings
 * change.
 */
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
	/// <summary>
	/// SetMaterial is virtual, so a subclass can replace the whole restyle, and the attribute keeps
	/// the runtime from inlining it. In Unity, reading MeshRenderer.material returns this
	/// renderer's own material instance, created on first access. The changes below therefore reach
	/// only gmeBody and not other objects that share the same material asset.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void SetMaterial()
	{
		// The match is exact and case-sensitive. If strAlbedo has no case here, including when it
		// is null, the switch does nothing. All four texture slots then keep whatever an earlier
		// call or the asset left in them, and the colour and emission steps after the switch still
		// run.
		switch (labObj.strAlbedo)
		{
		// Most cases follow one pattern. The same diffuse goes into both _MainTex and
		// _DetailAlbedoMap, and the normal and metallic-gloss slots are set to null so maps from a
		// previous style do not linger. If Resources.Load finds no asset at a path, or the asset
		// is not a Texture, the "as" cast yields null and that slot is cleared instead.
		case "BLACK_RUBBER":
			// This diffuse is read from the Sprites folder itself, not from its Textures
			// subfolder. If the asset moves, both loading lines must change.
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/black_rubber_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/black_rubber_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		// This case clears _MainTex and _DetailAlbedoMap, so no map an earlier style set stays on
		// the material.
		case "DARK_GREY_RUBBER":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "GREY_PLASTIC":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/grey_plastic_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/grey_plastic_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "ENAML_WHITE":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/enaml_white_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/enaml_white_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "ENAML_BLACK":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/enaml_black_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/enaml_black_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "ENAML_DARK_GREY":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/enaml_dark_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/enaml_dark_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		// As with BLACK_RUBBER, the diffuse comes straight from Sprites, while the normal map
		// comes from Sprites/Textures. This is the only case that sets a normal map but leaves the
		// metallic-gloss slot empty.
		case "ENAML_LIGHT_GREY":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/enaml_light_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/enaml_light_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Sprites/Textures/enaml_grey") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		// This case and ENAML_GREEN put one texture into both _BumpMap and _MetallicGlossMap, so a
		// single image supplies both the surface relief and the metallic-gloss mask.
		case "ENAML_RED":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/enaml_red_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/enaml_red_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Sprites/Textures/purple_burn_marks") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("Sprites/Textures/purple_burn_marks") as Texture);
			break;
		case "ENAML_GREEN":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/satin_green") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/satin_green") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Sprites/Textures/blue_burn_marks") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", Resources.Load("Sprites/Textures/blue_burn_marks") as Texture);
			break;
		case "ENAML_YELLOW":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/enaml_yellow_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/enaml_yellow_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		// GREY_RUBBER, STEEL, SATIN_GREY and SATIN_BROWN also shift the main texture by 0.5 in U.
		// For example, with a tiling of 1, a UV of 0.2 then samples the texture at 0.7. No other
		// case sets mainTextureOffset, so once one of these four has run, the shift stays on the
		// material for any style chosen later.
		case "GREY_RUBBER":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/grey_rubber_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/grey_rubber_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
			break;
		case "STEEL":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/steel_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/steel_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
			break;
		case "SATIN_GREY":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/satin_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/satin_grey_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
			break;
		case "SATIN_BROWN":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/brown_satin_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/brown_satin_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(0.5f, 0f);
			break;
		case "SATIN_BLACK":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/satin_black_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/satin_black_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "SATIN_NEVY":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/satin_blue_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/satin_blue_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "ALUMINIUM":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/aluminium_spec") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/aluminium_spec") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "CUSTOM":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/textiles_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/textiles_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "BRASS":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/gold_spec") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/gold_spec") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "GOLD":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/gold") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/gold") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "COPPER":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/copper_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/copper_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		case "CHROME":
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Sprites/Textures/chrome_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_DetailAlbedoMap", Resources.Load("Sprites/Textures/chrome_diffuse") as Texture);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
			gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MetallicGlossMap", null);
			break;
		}
		// From here the steps apply to every style, matched or not. One reference to the instance
		// material serves them all, instead of another GetComponent lookup for each line.
		Material material = gmeBody.GetComponent<MeshRenderer>().material;
		// The colour and the float values are copied exactly as labObj holds them, with no
		// clamping here. How values outside the shader's expected range behave is left to the
		// shader.
		material.color = labObj.colObject;
		material.SetFloat("_Metallic", labObj.fMetallic);
		material.SetFloat("_Smoothness", labObj.fSmoothness);
		// The same colEmission feeds both the material's emission and the light's colour below, so
		// the glow on the body and the light it casts stay matched.
		material.SetColor("_EmissionColor", labObj.colEmission);
		// The Light is looked up again on every call, by the child name "LIGHT" under
		// labObj.gmeObj. The result is used directly, so the object needs such a child carrying a
		// Light component for these lines to succeed.
		Light component = Lab3D.GetChildGameObjectByName(labObj.gmeObj, "LIGHT").GetComponent<Light>();
		component.color = labObj.colEmission;
		// Intensity is the emission level scaled by 8. A level of 0.5 gives intensity 4, a level
		// of 1 gives 8, and a level of 0 turns the light's output off while its colour still
		// updates.
		component.intensity = labObj.fEmissionLevel * 8f;
	}
}
