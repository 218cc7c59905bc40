/*
 * Restores a saved mechanics experiment from a binary file. It sets Lab3D.isLoading, clears the
 * scene, then reads the version, canvas size, NewtonCommon and scene settings, LabScene, each lab
 * object and LabProgram in a fixed order, so every read must match the writer's order. An object
 * with a prefab name is rebuilt by instantiating the prefab and copying the saved data into the
 * object that its Awake appended. Any other object is added directly. The object-name counter is
 * set only after all objects exist.
 */
using System;
using System.IO;
using UnityEngine;

public partial class RunNewton_S : MonoBehaviour
{
    // 读取力学文件：与 SaveToFileKernel 逐项同序
    public void LoadFromFileKernel(string fileName)
    {
        Lab3D.isLoading = true;
        ClearAll(1);
        using (BinaryReader br = new BinaryReader(new FileStream(fileName, FileMode.Open)))
        {
            br.ReadString();                                // "FormVersion:"
            Lab3D.strNowFileVersion = br.ReadString();

            // 画布缩放、长宽
            Lab3D.canvasMain_Scale = new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
            Lab3D.canvasMain_Width = br.ReadSingle();
            Lab3D.canvasMain_Height = br.ReadSingle();

            NewtonCommon.Load(br);

            Lab3D.currentSceneName = br.ReadString();
            Lab3D.currentSceneTitleName = br.ReadString();
            Lab3D.currentSceneNotesName = br.ReadString();
            Lab3D.currentSceneType = br.ReadString();
            Lab3D.fTimeScale = br.ReadSingle();

            br.ReadSingle();    // Lab3D.standardAP, a constant
            br.ReadSingle();    // Lab3D.standardT, a constant
            Lab3D.standardV = br.ReadSingle();
            Lab3D.standardR = br.ReadSingle();
            Lab3D.environmentT = br.ReadSingle();
            Lab3D.environmentQiTi = br.ReadString();
            Lab3D.strNumberRule = br.ReadString();
            Lab3D.iPlayStation = br.ReadInt32();
            Lab3D.iEditStation = br.ReadInt32();

            Lab3D.labScene.Load(br);
            // Read here but assigned after the object loop, so the saved value is what remains
            // once the objects are created.
            int iObjNameNO = br.ReadInt32();

            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // 对象类型名称，然后是对象数据
                Type type = Type.GetType(br.ReadString());
                // A type name that doesn't resolve, or doesn't derive from LabObject, falls back
                // to a plain LabObject. A resolved type needs a public parameterless constructor
                // for Activator.CreateInstance.
                LabObject labObjFile = type != null && typeof(LabObject).IsAssignableFrom(type) ? (LabObject)Activator.CreateInstance(type) : new LabObject();
                labObjFile.Load(br);
                if (labObjFile.prefabName != string.Empty)
                {
                    // 预制体的 Awake 把自己的对象加在 Lab3D.labObjs 的最后
                    GameObject gmeObjNew = UnityEngine.Object.Instantiate(Resources.Load(labObjFile.prefabName), labObjFile.position0, Quaternion.identity) as GameObject;
                    gmeObjNew.transform.eulerAngles = labObjFile.eulerAngles0;
                    gmeObjNew.transform.localScale = labObjFile.scale0;
                    // Counts on the prefab's Awake having appended its object, so the last list
                    // entry is the new one. Copy then overwrites its defaults with the saved data.
                    Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(labObjFile);
                    gmeObjNew.name = labObjFile.name;
                }
                else
                {
                    Lab3D.labObjs.Add(labObjFile);
                }
            }
            Lab3D.ObjNameNO = iObjNameNO;

            LabProgram.Load(br);
        }
        Lab3D.strCurrentFileName = fileName;
        Lab3D.isLoading = false;
    }
}
