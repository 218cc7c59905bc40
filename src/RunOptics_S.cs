/*
 * Registers the optics apparatus palette, saves an optics lab to a binary file and restores it,
 * and switches the lab camera between view and control modes. Awake fills the shared
 * Lab3D.labQJX.buttons list with one entry for each placeable apparatus. ClearAll tears down
 * everything Lab3D tracks before a reload. SaveToFileKernel writes a header, the canvas and
 * OpticCommon settings, the scene fields, every lab object tagged by its type name, and
 * LabProgram; LoadFile reads them back in that same order, rebuilds objects from prefabs and then
 * relinks them. RecoverSet applies the restored OpticCommon state to the main canvas UI and the
 * camera, and SetTo2DCoordinate and SetTo3DCoordinate switch the main camera between orthographic
 * and perspective.
 */
#region

using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

#endregion

public partial class RunOptics_S : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one light on/off flag; SetOpticState applies it to the
    /// light and to the canvas light toggle.
    /// </summary>
    public static bool LightState = true;
    public GameObject BOX;
    /// <summary>
    /// Awake overwrites this with a scene lookup, so a value assigned in the Inspector does not
    /// survive past Awake.
    /// </summary>
    public GameObject BoxA;
    public GameObject _LabRoom;
    private static GameObject gmePanelQJXButtons;
    /// <summary>
    /// Mainlight and CubLight are looked up by path in Awake; GameObject.Find returns only active
    /// objects, so each stays null if its path does not match or the object is inactive at that
    /// moment.
    /// </summary>
    private GameObject Mainlight;
    private GameObject CubLight;
    /// <summary>
    /// Canvas_Main, looked up again by each method that needs it rather than cached once at
    /// startup.
    /// </summary>
    private GameObject gmeCanvasMain;

    /// <summary>
    /// Main camera object, found on demand by LoadFromFile and RecoverSet.
    /// </summary>
    private GameObject CamMain;

    /// <summary>
    /// Path last passed to LoadFile. ClearAll empties it, and a cancelled open dialog also leaves
    /// it empty, because LoadFile then receives an empty name.
    /// </summary>
    public static string strCurrentFileName = string.Empty;

    /// <summary>
    /// Runs once per instance, and each run appends the full palette to a static list; nothing
    /// checks for entries already present, so a second instance or a scene reload without
    /// ClearAll(0) adds the set again.
    /// </summary>
    private void Awake()
    {
        BoxA = GameObject.Find("Canvas_DrawBoard");
        Mainlight = GameObject.Find("Panel--Right/Panel Right/Light");
        CubLight = GameObject.Find("Canvas_DrawBoard/BackGround/PanelBox/Panel--Right/Panel Right/Light");

        LoadOpticsQJX();
    }

    private void LateUpdate()
    {
        // GetKey is true on every frame the key is held, so holding Delete calls the delete
        // handler on consecutive frames, not just once per press.
        if (Input.GetKey(KeyCode.Delete))
        {
            // A fresh handler object is created on each call, so no state carries over from one
            // call to the next.
            var s = new PanelButtonDelete_S();
            s.OnButtonDeleteDown();
        }
    }

    public void OnButtonDown()
    {
        // Sets a flag shared through Lab3D; nothing in this class resets it.
        Lab3D.isMouseCtrlButton = true;
    }

    private void LoadOpticsQJX()
    {
        // s holds the last entry added with an "s = ..." assignment. Each later "s.type = -1"
        // overwrites the type of 1 set in that entry's initializer. Entries added without the
        // assignment leave s pointing at an earlier entry.
        LabQJX.QJXButton s;

        // Entries appear in the list in the order of these Add calls. Each one starts with type 1,
        // Count and Count0 of 100 and isCreating false, and gets its own new TranslateControl, so
        // no two entries share one.
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Optics",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Optics.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "OpticsButton1.prefab",
            type = 1,
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Not captured in s, so no type change follows and the Lamp entry keeps type 1.
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Lamp",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "LampRoundX.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "LampForOpticsButton.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Captured in s so the next statement can change its type after it has been added.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Light",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "LightSourceCollimationX6.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "LightSourceCollimationForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Replaces the type of 1 from the initializer for the Light entry captured just above.
        s.type = -1;
        // A second entry named "Light" with a different prefab. Names repeat in this list (Light,
        // Lens, RadialGrilles), so a name alone does not single out an entry.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Light",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "ColorlightsourceR.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "ColorlightsourceRForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Bench",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "ProfileBench.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "ProfileBench1.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // Holder, the convex Lens, Grating, Prism, Ray and RayBench are captured in s, but no type
        // change follows any of them, so each keeps type 1.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Holder",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "LensHolder0.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "LensHolderForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            translateControl = new Lab3D.TranslateControl(),
            type = 1,
            Count = 100,
            Count0 = 100,
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Lens",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "LensConvex01.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "LensConvexForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Unlike the convex lens just above, this concave lens entry is followed by a change of
        // its type to -1.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Lens",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "LensConcave.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "LensConcaveForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // The third entry named "Lens", this one for the bracket prefab; its type is also set to
        // -1 below.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Lens",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "OpcBracket0.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "OpticsObjectForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Grating",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "ProfileGrating1X.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "ProfileGratingHolderForOptics.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            translateControl = new Lab3D.TranslateControl(),
            type = 1,
            Count = 100,
            Count0 = 100,
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "RadialGrilles",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Grilles.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "RadialGrillelamp.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            translateControl = new Lab3D.TranslateControl(),
            type = 1,
            Count = 100,
            Count0 = 100,
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Prism",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "PrismTriangular0.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Prism1Button.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Table",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "TableForLensSet.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "TableForLensSetButton.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // Reuses the "RadialGrilles" button name from the grille entry above, here paired with the
        // whiteboard prefab.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "RadialGrilles",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "WhiteBoardForOptics0.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "WhiteBoardOpticsButton.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Screen",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "ImageScreenOptics.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "ParallelLightButton.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Plane",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Plane01OpticsX.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "PlaneButton.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Beep",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "FrequencySynthesizer.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "FrequencySynthesizer1.prefab",
            subPanelQJX = @"<Form rect='1140, 580, 100, 60'><Control type='Panel' rect='0, 0, 100, 41' file='DIY/PanelTitle1.png' enabled='false' tween='Transform' >Optics</Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // From here on, subPanelQJX uses a second markup: a coloured panel plus a button whose
        // OnClick attribute names ClearAll, instead of the title-image panel used by the entries
        // above.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Ray",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Ray1.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Ray1Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "RayBench",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "BenchWithRuleForRay.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "BenchWithRuleButtonForRay.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // The last entry with the second markup to be captured; its type changes to -1 below.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Rectice",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "cTable2.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "ServingTray.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // Apparatus21 to Apparatus26 are added without capture, so all six keep type 1.
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus21",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus21.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus21Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus22",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus22.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus22Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus23",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus23.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus23Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus24",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus24.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus24Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus25",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus25.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus25Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus26",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus26.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus26Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Apparatus27 and Apparatus28 are each captured and then set to type -1.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus27",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus27.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus27Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus28",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus28.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus28Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 0, 100, 41' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Button' name='ButtonClearAll' rect='5, 45, 90, 45' text='ClearAll' OnClick='ClearAll'></Control></Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // From here on, a third markup is used: a disabled title panel plus a panel whose
        // OnPointerDown names SetToTranslate with the argument Object. Apparatus29 is not captured
        // and keeps type 1.
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus29",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus29.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus29Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Apparatus30 and Apparatus31 are captured and set to -1; Apparatus32 to Apparatus37 after
        // them keep type 1.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus30",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus30.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus30Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus31",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus31.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus31Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus32",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus32.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus32Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus33",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus33.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus33Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus34",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus34.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus34Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus35",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus35.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus35Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus36",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus36.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus36Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus37",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus37.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus37Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        // Apparatus38 and Apparatus39 are captured and set to -1.
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus38",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus38.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus38Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        Lab3D.labQJX.buttons.Add(s = new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus39",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus39.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus39Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        s.type = -1;
        // The last two entries are not captured and keep type 1, so s still refers to Apparatus39
        // when the method ends.
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus40",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus40.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus40Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
        Lab3D.labQJX.buttons.Add(new LabQJX.QJXButton
        {
            gmeObjBtnName = "Apparatus41",
            gmeObjPrefabName = Lab3D.ResPath_Objects + "Apparatus41.prefab",
            prefabBtnName = Lab3D.ResPath_OpticsButtons + "Apparatus41Button.prefab",
            subPanelQJX =
                @"<Form rect='1140, 580, 100, 60'> <Control type='Panel' rect='0, 60, 100, 41' enabled='false' file='DIY/PanelTitle1.png' tween='Transform' backColor='152, 251, 152, 230'  > </Control> <Control type='Panel' rect='0, 100, 100, 60' tween='Transform' text='Object' textColor = '0, 0, 0, 255' textAlignment='LowerCenter' textFontSize='30'  file='Materials/Panel/DIY/PanelButton1.png' OnPointerDown='SetToTranslate:Object'></Control> </Form>",
            type = 1,
            Count = 100,
            Count0 = 100,
            translateControl = new Lab3D.TranslateControl(),
            isCreating = false
        });
    }

    /// <summary>
    /// With iType 0 (the default), the palette list is emptied too. Any other value keeps it;
    /// LoadFile passes 1 so the palette built in Awake survives a reload. The naming counter
    /// restarts at 1 and the selection is cleared.
    /// </summary>
    public static void ClearAll(int iType = 0)
    {
        strCurrentFileName = string.Empty;
        if (iType == 0) Lab3D.labQJX.buttons.Clear();

        GameObject tmpG;
        tmpG = GameObject.Find("Panel_FromOptics");
        // DestroyImmediate removes children together with their parent. If this panel sits under a
        // lab object, it would go with that object, so it is detached to the scene root first and
        // kept.
        if (tmpG != null) tmpG.transform.SetParent(null);

        // Entries whose GameObject is already null are skipped. The list is only cleared after the
        // loop, so the index stays valid while it runs.
        for (var i = 0; i < Lab3D.labObjs.Count; i++)
            if (Lab3D.labObjs[i].gmeObj != null)
                DestroyImmediate(Lab3D.labObjs[i].gmeObj);

        // All five Lab3D collections are cleared together, so none of them keeps references to the
        // objects just destroyed.
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.psWorlds.Clear();
        Lab3D.Players.Clear();
        Lab3D.PlayerControllers.Clear();

        Lab3D.ObjNameNO = 1;
        Lab3D.lastSelectedGmeObjName = string.Empty;
    }

    /// <summary>
    /// Neither save method writes a file. Both only open the same prompt, with no callback passed,
    /// and the writing itself is done by SaveToFileKernel.
    /// </summary>
    public void SaveToFile()
    {
        Lab3D.ShowMessageBox("SaveToFile", "Saveto?", 0, null);
    }

    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("SaveToFile", "Saveto?", 0, null);
    }

    /// <summary>
    /// An empty name writes nothing. Otherwise FileMode.Create creates the file or truncates an
    /// existing one, and the layout written here must match LoadFile read for read.
    /// </summary>
    public void SaveToFileKernel(string fileName)
    {
        if (fileName != string.Empty)
        {
            gmeCanvasMain = GameObject.Find("Canvas_Main");
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            BinaryWriter binWriter = new BinaryWriter(fileStream);
            // Header string; LoadFile reads it and discards it without checking the value.
            binWriter.Write("NewModelOptics");
            // The version string is set just before being parsed below, so the canvas and
            // OpticCommon block is always written by this method. LoadFile applies the same
            // greater-than-1 test to the float it reads back.
            Lab3D.strNowFileVersion = "3.08";
            // Written as a float to match ReadSingle in LoadFile.
            binWriter.Write((float)3.08);
            if (float.Parse(Lab3D.strNowFileVersion) > 1)
            {
                // Five floats: canvas scale x, y and z, then rect width and height. LoadFile reads
                // them into canvasMain_Scale, canvasMain_Width and canvasMain_Height.
                binWriter.Write(gmeCanvasMain.transform.localScale.x);
                binWriter.Write(gmeCanvasMain.transform.localScale.y);
                binWriter.Write(gmeCanvasMain.transform.localScale.z);
                binWriter.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.width);
                binWriter.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.height);
                OpticCommon.Save(binWriter);
            }
            // Five strings in a fixed order. LoadFile reads them with ReadString in the same
            // order, so reordering either side shifts every later field.
            binWriter.Write(Lab3D.currentSceneName);
            binWriter.Write(Lab3D.currentSceneTitleName);
            binWriter.Write(Lab3D.currentSceneNotesName);
            binWriter.Write(Lab3D.currentSceneType);
            binWriter.Write(Lab3D.strNumberRule);
            Lab3D.labScene.Save(binWriter);
            // The naming counter is saved before the objects so a reload can restore numbering
            // where it left off.
            binWriter.Write(Lab3D.ObjNameNO);

            // The count comes first so the reader knows how many records follow. Each record is a
            // type-name string and then that object's own data. LoadFile recognises only
            // LabObjectOptics, LabObjectTable and LabObjectCurve, so ToString must yield one of
            // these names.
            binWriter.Write(Lab3D.labObjs.Count);
            for (var i = 0; i < Lab3D.labObjs.Count; i++)
            {
                binWriter.Write(Lab3D.labObjs[i].ToString());
                Lab3D.labObjs[i].Save(binWriter);
            }
            // LabProgram data comes last; LoadFile reads it after the object loop.
            LabProgram.Save(binWriter);
            // Flush pushes any data buffered in the writer to the stream before the stream is
            // closed.
            binWriter.Flush();
            fileStream.Close();
            binWriter.Close();
        }
    }

    /// <summary>
    /// Shows the Win32 open-file dialog through WinDll.GetOpenFileName and passes the chosen path,
    /// or an empty string, to LoadFile.
    /// </summary>
    public void LoadFromFile()
    {
        gmeCanvasMain = GameObject.Find("Canvas_Main");
        CamMain = GameObject.Find("CameraMain");

        // A missing canvas is only logged; the method carries on to the dialog and the load.
        if (gmeCanvasMain == null)
        {
            Debug.LogError("Please click DzForm.cs to display VR-Lab project!");
        }

        // Set here and again inside LoadFile. LoadFile clears it at its end, even when the dialog
        // is cancelled.
        Lab3D.isLoading = true;
        // Moves both stored mouse coordinates to a large negative value, far from any screen
        // position.
        Lab3D.mouseX = -3000000;
        Lab3D.mouseY = -3000000;

        var fullFileName = string.Empty;

        var openfilename = new OpenFileName();

        // The Win32 call needs structSize to hold the marshalled size of the structure.
        openfilename.structSize = Marshal.SizeOf(openfilename);
        openfilename.initialDir = Application.dataPath;
        // The dialog writes the selected path into this preallocated 1024-character buffer, and
        // maxFile tells it the capacity; the 256-character title buffer works the same way.
        openfilename.@file = new string(new char[1024]);
        openfilename.maxFile = openfilename.file.Length;
        openfilename.fileTitle = new string(new char[256]);
        openfilename.maxFileTitle = openfilename.fileTitle.Length;
        // Win32 filter format: description and pattern pairs separated by null characters, with an
        // extra null ending the list. Here there is a single pair for .optics files.
        openfilename.filter = "try files(*.optics)\0*.optics\0\0";
        openfilename.defExt = "optics";
        openfilename.title = "Opem new data";
        openfilename.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;

        // On cancel or failure the call returns false and fullFileName stays empty. LoadFile then
        // only resets isLoading and empties strCurrentFileName, leaving the scene as it was.
        if (WinDll.GetOpenFileName(openfilename))
        {
            fullFileName = openfilename.@file;
        }

        LoadFile(fullFileName);
    }

    /// <summary>
    /// t is a bare scene name. The last path segment is cut from Application.dataPath to get its
    /// parent folder; for example, "Root/Lab/Optics_Data" gives "Root/Lab", and t "Prism" becomes
    /// "Root/Lab/Lab3DScene/Prism.scene".
    /// </summary>
    public void LoadLabScene(string t)
    {
        var ss = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf(@"/"));
        string strF;
        // The first folder that exists wins, even if the file is not in it; the later folders are
        // then not tried.
        if (Directory.Exists(ss + @"/Lab3DScene"))
        {
            strF = ss + @"/Lab3DScene/" + t + ".scene";
        }
        else if (Directory.Exists(ss + @"\Lab3DScene"))
        {
            strF = ss + @"\Lab3DScene\" + t + ".scene";
        }
        else if (Directory.Exists(ss + @"/LabOpticsScenes"))
        {
            strF = ss + @"/LabOpticsScenes/" + t + ".scene";
        }
        else
        {
            // If none of the three folders exists, the method returns without loading anything.
            return;
        }

        // A missing file is also a silent no-op; the current scene is left untouched.
        if (File.Exists(strF))
        {
            t = strF;
            LoadFile(t);
        }
    }

    /// <summary>
    /// Reads a file in the layout SaveToFileKernel writes. An empty fileName skips the body, but
    /// isLoading is still reset and strCurrentFileName still updated at the end.
    /// </summary>
    public void LoadFile(string fileName)
    {
        Lab3D.isLoading = true;
        if (fileName != string.Empty)
        {
            // ClearAll(1) removes the current objects but keeps the palette list.
            ClearAll(1);
            var fileStream = new FileStream(fileName, FileMode.Open);
            BinaryReader binReader;

            GameObject a;
            var d = string.Empty;

            var iLabObjsCount = 0;
            float FileVersion;

            LabObjectOptics o;
            LabObjectTable q;
            LabObjectCurve s;

            binReader = new BinaryReader(fileStream);

            // The header string is read only to advance the stream.
            binReader.ReadString();
            FileVersion = binReader.ReadSingle();
            // The version is also kept as a string, which is parsed again after the object loop to
            // decide whether RecoverSet runs.
            Lab3D.strNowFileVersion = FileVersion.ToString();
            // Only files with a version above 1 carry the canvas and OpticCommon block; older
            // files go straight on to the scene strings.
            if (FileVersion > 1)
            {
                // C# evaluates arguments left to right, so the three reads take x, y and z in the
                // order they were written.
                Lab3D.canvasMain_Scale = new Vector3(binReader.ReadSingle(), binReader.ReadSingle(), binReader.ReadSingle());
                Lab3D.canvasMain_Width = binReader.ReadSingle();
                Lab3D.canvasMain_Height = binReader.ReadSingle();
                OpticCommon.Load(binReader);
            }

            Lab3D.currentSceneName = binReader.ReadString();
            Lab3D.currentSceneTitleName = binReader.ReadString();
            Lab3D.currentSceneNotesName = binReader.ReadString();
            Lab3D.currentSceneType = binReader.ReadString();
            Lab3D.strNumberRule = binReader.ReadString();
            Lab3D.labScene.Load(binReader);
            // Kept in a local and written to Lab3D.ObjNameNO only after the objects are rebuilt,
            // so the saved counter is the final value whatever instantiation does to it in
            // between.
            var objNameNO = binReader.ReadInt32();

            iLabObjsCount = binReader.ReadInt32();
            // Reads exactly the saved number of records, each starting with its type name.
            while (iLabObjsCount > 0)
            {
                d = binReader.ReadString();
                switch (d)
                {
                    case "LabObjectOptics":
                        o = new LabObjectOptics();
                        o.Load(binReader);
                        // With a prefab, Instantiate is expected to have appended a new entry to
                        // Lab3D.labObjs. Copy then overwrites that last entry with the loaded
                        // data, and the GameObject takes the saved name.
                        if (o.prefabName != string.Empty)
                        {
                            a = Instantiate(Resources.Load(o.prefabName), o.position0, Quaternion.identity) as GameObject;
                            // Instantiate gave an identity rotation, so Rotate by the saved Euler
                            // angles gives the same result as setting them.
                            a.transform.Rotate(o.eulerAngles0);
                            a.transform.localScale = o.scale0;
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(o);
                            a.name = o.name;
                        }
                        else
                        {
                            // An optics record with no prefab is added to the list as it was read,
                            // with no GameObject created.
                            Lab3D.labObjs.Add(o);
                        }
                        break;
                    case "LabObjectTable":
                        q = new LabObjectTable();
                        q.Load(binReader);
                        // A table record with no prefab is read and dropped; nothing is added to
                        // Lab3D.labObjs.
                        if (q.prefabName != string.Empty)
                        {
                            a = Instantiate(Resources.Load(q.prefabName), q.position0, Quaternion.identity) as GameObject;
                            // Placed under the main canvas with a uniform scale of
                            // PanelFormScaleBase / PanelFormScale; for example, a base of 1 and a
                            // scale of 2 give 0.5 on each axis.
                            a.transform.SetParent(gmeCanvasMain.transform);
                            a.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(q);
                            a.name = q.name;
                            Debug.Log("Optics Scenes Loaded!");
                            // position and eulerAngles are world-space values, so setting them
                            // after parenting restores the saved pose regardless of the canvas
                            // transform.
                            a.transform.position = q.position0;
                            a.transform.eulerAngles = q.eulerAngles0;
                            // The prefab needs a RectTransform; its size is restored from the
                            // saved width and height.
                            a.GetComponent<RectTransform>().sizeDelta = new Vector2(q.fWidth, q.fHeight);
                        }
                        break;
                    case "LabObjectCurve":
                        s = new LabObjectCurve();
                        s.Load(binReader);
                        // Curve records follow the same steps as table records: no prefab means
                        // nothing is added, otherwise the object is parented to the canvas,
                        // scaled, copied into the last list entry, posed and sized.
                        if (s.prefabName != string.Empty)
                        {
                            Debug.Log(s.prefabName);
                            a = Instantiate(Resources.Load(s.prefabName), s.position0, Quaternion.identity) as GameObject;
                            a.transform.SetParent(gmeCanvasMain.transform);
                            a.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                            Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(s);
                            a.name = s.name;
                            a.transform.position = s.position0;
                            a.transform.eulerAngles = s.eulerAngles0;
                            a.GetComponent<RectTransform>().sizeDelta = new Vector2(s.fWidth, s.fHeight);
                        }
                        break;
                }
                // A type name that matches no case is consumed with no further reads, so every
                // type written by SaveToFileKernel needs a case here to keep the stream aligned.
                iLabObjsCount--;
            }

            // Read after the objects, mirroring the order of the save.
            LabProgram.Load(binReader);

            binReader.Close();
            fileStream.Close();

            Lab3D.ObjNameNO = objNameNO;
            Lab3D.UpdatePlayerAndPlayerControl();
            // RecoverSet runs only for versions above 1, the only files that carry OpticCommon
            // data.
            if (float.Parse(Lab3D.strNowFileVersion) > 1) RecoverSet();
            // All links are removed and then rebuilt in list order once every object exists, so a
            // link can point to an object stored later in the file.
            Lab3D.RemoveAllLinkeds();

            var v = 0;
            while (v < Lab3D.labObjs.Count)
            {
                Lab3D.AddLinkTos(Lab3D.labObjs[v]);
                Lab3D.FixLinkTosPosition(Lab3D.labObjs[v]);
                v++;
            }
        }
        Lab3D.isLoading = false;
        // Set even when fileName is empty, which records that no file is open.
        strCurrentFileName = fileName;
    }

    /// <summary>
    /// Pushes the OpticCommon values read by LoadFile into the main canvas UI and onto the main
    /// camera, finding either object first if it is not cached.
    /// </summary>
    public void RecoverSet()
    {
        if (gmeCanvasMain == null) gmeCanvasMain = GameObject.Find("Canvas_Main");
        // Setting Toggle.isOn raises its onValueChanged event when the value actually changes, so
        // any listeners on the light button react as well.
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmeButtonLight.GetComponent<Toggle>().isOn = OpticCommon.LightBool;

        // Only the value "2D" acts; any other value leaves the current view mode as it is.
        if (OpticCommon.ModuleState == "2D")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().On2DCoordinateClick();
        }

        // These strings match the ones SetToMove, SetToRotate and SetToHand store. Any other value
        // leaves the control mode unchanged.
        if (OpticCommon.ControlState == "Move cam")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnMoveClick();
        }
        else if (OpticCommon.ControlState == "rotate")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnRotateClick();
        }
        else if (OpticCommon.ControlState == "hand")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnRotateClick();
        }

        if (CamMain == null) CamMain = GameObject.Find("CameraMain");
        // Applied after the mode calls above, so the saved camera position and rotation are what
        // remain.
        CamMain.transform.position = new Vector3(OpticCommon.CamMainPos_X, OpticCommon.CamMainPos_Y, OpticCommon.CamMainPos_Z);
        CamMain.transform.eulerAngles = new Vector3(OpticCommon.CamRot_X, OpticCommon.CamRot_Y, OpticCommon.CamRot_Z);
    }

    /// <summary>
    /// Switches the main camera to orthographic, with a size and position chosen so the world
    /// origin stays at the same screen pixel and the longest on-screen unit axis keeps its pixel
    /// length.
    /// </summary>
    public void SetTo2DCoordinate()
    {
        Vector2 v, v1;
        float f0;

        // Only acts from perspective; a second call while already orthographic does nothing.
        if (Camera.main.orthographic == true) return;
        // Records the origin's screen position and the camera rotation in labScene before the
        // camera is changed.
        Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Lab3D.labScene.rotation = Camera.main.transform.rotation;

        // f0 ends as the largest pixel length among the three unit axes drawn from the origin. If
        // all three land on the origin's own pixel, f0 stays 0 and the divisions below give
        // infinities.
        f0 = 0.0f;
        v = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        v1 = Camera.main.WorldToScreenPoint(new Vector3(1, 0, 0));
        if (Vector2.Distance(v, v1) > f0) f0 = Vector2.Distance(v, v1);
        v1 = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0));
        if (Vector2.Distance(v, v1) > f0) f0 = Vector2.Distance(v, v1);
        v1 = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 1));
        if (Vector2.Distance(v, v1) > f0) f0 = Vector2.Distance(v, v1);

        Camera.main.orthographic = true;
        // Half the screen height divided by pixels per unit; for example, a height of 1000 and f0
        // of 200 give a size of 2.5, so 5 world units span the 1000 pixels.
        Camera.main.orthographicSize = Screen.height / 2f / f0;
        Lab3D.labScene.size = Camera.main.orthographicSize;
        // Offsets the camera so the origin keeps its pixel; for example, width 1600, v.x 600 and
        // f0 200 give x = (800 - 600) / 200 = 1, which puts the origin 200 pixels left of centre,
        // at 600.
        Camera.main.transform.position = new Vector3((Screen.width / 2f - v.x) / f0, (Screen.height / 2f - v.y) / f0, -100);
        // Identity rotation looks along +z, so from z -100 the scene lies in front of the camera.
        Camera.main.transform.rotation = Quaternion.identity;
        // A look-at point one unit in front of the new camera position.
        Lab3D.labScene.lookAtPositionNow1 =
            new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z + 1);
    }

    /// <summary>
    /// Returns to perspective at a fixed pose looking at (0, 0.2, 0); the rotation recorded in
    /// labScene is not reapplied. Does nothing if the camera is already in perspective.
    /// </summary>
    public void SetTo3DCoordinate()
    {
        Vector3 v1;

        if (Camera.main.orthographic == false) return;
        Camera.main.orthographic = false;
        Camera.main.transform.position = new Vector3(0, 0.47f, -1.23f);
        v1 = new Vector3(0f, 0.2f, 0f);
        Camera.main.transform.LookAt(v1);
        Lab3D.labScene.lookAtPositionNow1 = v1;
    }

    /// <summary>
    /// The three stored strings must stay identical to the ones RecoverSet compares against.
    /// </summary>
    public void SetToMove()
    {
        Lab3D.strTransFormControlType = "Move cam";
    }

    public void SetToRotate()
    {
        Lab3D.strTransFormControlType = "rotate";
    }

    public void SetToHand()
    {
        Lab3D.strTransFormControlType = "hand";
    }

    /// <summary>
    /// Opens the settings dialog named by the selected lab object, reusing a matching child of
    /// Canvas_Main when one exists, otherwise loading a new one from Resources.
    /// </summary>
    public void SettingOptics()
    {
        string strObj;

        var CanvasInstance = GameObject.Find("Canvas_Main");
        GameObject OpticalCanvas;

        // ClearAll leaves an empty string here, which passes this null test; what follows then
        // depends on FindLabObjectByName.
        if (Lab3D.lastSelectedGmeObjName != null)
        {
            if (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) != null)
            {
                // settingDialogName is used both as the name prefix when searching the canvas
                // children and as the Resources path when creating a new dialog.
                strObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).settingDialogName;
                OpticalCanvas = Lab3D.GetChildGameObjectStartsWith(CanvasInstance, strObj);

                // Sends OnMouseDown up the hierarchy from the selected object, as if it had been
                // clicked, before the dialog is shown.
                Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.SendMessageUpwards("OnMouseDown");

                // A new dialog is created only when no matching child was found.
                if (OpticalCanvas == null)
                {
                    OpticalCanvas = Instantiate(Resources.Load(strObj), Vector3.zero, Quaternion.identity) as GameObject;
                    OpticalCanvas.transform.SetParent(CanvasInstance.transform);

                    OpticalCanvas.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                        Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

                    // Anchored at minus half the canvas width; a 1920-wide canvas gives an x of
                    // -960.
                    OpticalCanvas.GetComponent<RectTransform>().anchoredPosition = new Vector2(-CanvasInstance.GetComponent<RectTransform>().rect.width / 2, 0);
                }

                // In 3D or VR mode, the local z is set to 0 so the dialog lies in the canvas
                // plane; this applies to reused dialogs too.
                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    OpticalCanvas.transform.localPosition = new Vector3(OpticalCanvas.transform.localPosition.x, OpticalCanvas.transform.localPosition.y, 0);
                }
            }
        }
    }

    /// <summary>
    /// Applies the shared LightState to the light and sets the canvas light toggle to match;
    /// setting isOn can raise the toggle's change event.
    /// </summary>
    public void SetOpticState()
    {
        LightSwittch(LightState);
        gmeCanvasMain = GameObject.Find("Canvas_Main");
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmeButtonLight.GetComponent<Toggle>().isOn = LightState;
    }
}
