/*
 * Fills the shared Lab3D.labQJX.buttons list with a fixed set of button descriptors for the Newton
 * scene. LoadNewtonQJX empties the list, then calls one of two adders for each entry. Each adder
 * builds a prefab path, gets a fresh descriptor from InstanceDefaultQJXButton, sets its sub-panel
 * and type, and appends it. The adders differ only in the object prefab name: electric entries
 * prefix it with the objects resource folder, while common UI entries keep it as given.
 * Descriptors hold only names and settings here, and no prefab is loaded or instantiated in this
 * code.
 */
using UnityEngine;


using UnityEngine.Networking;
using UnityEngine.UI;



using System.Runtime.CompilerServices;
 
using UnityEngine.Rendering;


using static LabCustomTransQJX;
using static UnityEngine.EventSystems.EventTrigger;


public partial class RunNewton_S: MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadNewtonQJX()
    {
        // Entries passed iType are stored with type -1 and the others with 1, so changing this one
        // value changes every iType entry at once.
        int iType = -1;

        // Clearing first means a repeated call rebuilds the list rather than adding a second copy
        // of every button; the list order afterwards follows the call order below.
        Lab3D.labQJX.buttons.Clear();

        // Panel 1 gets buttons 01 to 06, panel 2 gets 07 to 18 and panel 3 gets 19 to 28, 28
        // electric entries in all; each button and its object share the same two-digit suffix.
        AddDefaultElectricsQJXBtn("NewtonElectricBtn01", "NewtonElectricObj01", "NewtonElectricPanel1", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn02", "NewtonElectricObj02", "NewtonElectricPanel1", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn03", "NewtonElectricObj03", "NewtonElectricPanel1", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn04", "NewtonElectricObj04", "NewtonElectricPanel1", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn05", "NewtonElectricObj05", "NewtonElectricPanel1", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn06", "NewtonElectricObj06", "NewtonElectricPanel1", iType);

        AddDefaultElectricsQJXBtn("NewtonElectricBtn07", "NewtonElectricObj07", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn08", "NewtonElectricObj08", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn09", "NewtonElectricObj09", "NewtonElectricPanel2", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn10", "NewtonElectricObj10", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn11", "NewtonElectricObj11", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn12", "NewtonElectricObj12", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn13", "NewtonElectricObj13", "NewtonElectricPanel2", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn14", "NewtonElectricObj14", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn15", "NewtonElectricObj15", "NewtonElectricPanel2", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn16", "NewtonElectricObj16", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn17", "NewtonElectricObj17", "NewtonElectricPanel2", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn18", "NewtonElectricObj18", "NewtonElectricPanel2", iType);

        AddDefaultElectricsQJXBtn("NewtonElectricBtn19", "NewtonElectricObj19", "NewtonElectricPanel3", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn20", "NewtonElectricObj20", "NewtonElectricPanel3", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn21", "NewtonElectricObj21", "NewtonElectricPanel3", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn22", "NewtonElectricObj22", "NewtonElectricPanel3", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn23", "NewtonElectricObj23", "NewtonElectricPanel3", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn24", "NewtonElectricObj24", "NewtonElectricPanel3", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn25", "NewtonElectricObj25", "NewtonElectricPanel3", iType);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn26", "NewtonElectricObj26", "NewtonElectricPanel3", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn27", "NewtonElectricObj27", "NewtonElectricPanel3", 1);
        AddDefaultElectricsQJXBtn("NewtonElectricBtn28", "NewtonElectricObj28", "NewtonElectricPanel3", 1);

        // All ten common UI entries go to the same panel constant, and their object names are
        // passed on with no folder prefix.
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn01", "NewtonCommonUIObj01", QJXConst.QJXPanelNewtonCommonUI, 1);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn02", "NewtonCommonUIObj02", QJXConst.QJXPanelNewtonCommonUI, 1);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn03", "NewtonCommonUIObj03", QJXConst.QJXPanelNewtonCommonUI, iType);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn04", "NewtonCommonUIObj04", QJXConst.QJXPanelNewtonCommonUI, 1);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn05", "NewtonCommonUIObj05", QJXConst.QJXPanelNewtonCommonUI, iType);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn06", "NewtonCommonUIObj06", QJXConst.QJXPanelNewtonCommonUI, iType);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn07", "NewtonCommonUIObj07", QJXConst.QJXPanelNewtonCommonUI, 1);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn08", "NewtonCommonUIObj08", QJXConst.QJXPanelNewtonCommonUI, 1);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn09", "NewtonCommonUIObj09", QJXConst.QJXPanelNewtonCommonUI, iType);
        AddDefaultCommonUIQJXBtn("NewtonCommonUIBtn10", "NewtonCommonUIObj10", QJXConst.QJXPanelNewtonCommonUI, iType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddDefaultElectricsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        // Example: for NewtonElectricBtn01 the button path is ResPath_NewtonButtons followed by
        // /NewtonElectricBtn01, while the bare name is passed separately and kept as the
        // descriptor's object button name.
        string btnPrefab = Lab3D.ResPath_NewtonButtons + "/" + btnPrefabName;
        string gmeObjPrefab = Lab3D.ResPath_NewtonObjects + "/" + gmeObjPrefabName;
        LabQJX.QJXButton btnNewton = InstanceDefaultQJXButton(btnPrefab, btnPrefabName, gmeObjPrefab);
        btnNewton.subPanelQJX = subQJX;
        // Overwrites the type 1 set in InstanceDefaultQJXButton, so the caller's value is the one
        // that is kept.
        btnNewton.type = iType;

        Lab3D.labQJX.buttons.Add(btnNewton);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddDefaultCommonUIQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        string btnPrefab = Lab3D.ResPath_NewtonButtons + "/" + btnPrefabName;
        // Unlike the electric adder, the object name is stored unchanged and is not joined to
        // ResPath_NewtonObjects.
        string gmeObjPrefab = gmeObjPrefabName;
        LabQJX.QJXButton btnNewton = InstanceDefaultQJXButton(btnPrefab, btnPrefabName, gmeObjPrefab);
        btnNewton.subPanelQJX = subQJX;
        btnNewton.type = iType;

        Lab3D.labQJX.buttons.Add(btnNewton);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private LabQJX.QJXButton InstanceDefaultQJXButton(string btnPrefab, string btnName, string gmeObjPrefab)
    {
        // A new descriptor is created on each call, so no two list entries share a descriptor or
        // its TranslateControl.
        LabQJX.QJXButton btnNewton = new LabQJX.QJXButton();
        btnNewton.isCreating = false;
        btnNewton.gmeObjPrefabName = gmeObjPrefab;
        btnNewton.prefabBtnName = btnPrefab;
        // Count and Count0 are both set to 100, so each descriptor starts with the two values
        // equal.
        btnNewton.Count = 100;
        btnNewton.gmeObjBtnName = btnName;
        btnNewton.Count0 = 100;
        // Both adders replace this type immediately after the descriptor is returned.
        btnNewton.type = 1;
        btnNewton.translateControl = new Lab3D.TranslateControl();

        return btnNewton;
    }
}
