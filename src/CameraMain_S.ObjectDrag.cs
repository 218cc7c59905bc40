/*
 * Handles mouse dragging of scene objects for the camera controller, along with screenshot saving,
 * recursive layer assignment and scene reset. MoveGameObjectByMouse takes one of three paths: a
 * matching Lab3D.TranslateControl, a "points" link on the object's LabObject, or a plain
 * screen-space translation. The first two move the object by casting the mouse ray against
 * TCControlPlane on the "TCBoxMiddle" layer. They share class state with the rest of the drag
 * code: RayCastPoint, RayCastPointToPosition, tmpMouseX/tmpMouseY, isFirstMove and
 * oldPositionUsedByMove, the last two being rewritten at the end of every move call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// Walks every descendant, not just direct children; untagged children are still recursed into,
    /// so a "Players" object nested under an untagged one also gets the layer.
    /// </summary>
    private void SetChildLayer(GameObject tmpGmeObj, string str)
    {
        foreach (Transform item in tmpGmeObj.transform)
        {
            if (item.gameObject.tag == "Players")
            {
                item.gameObject.layer = LayerMask.NameToLayer(str);
            }
            SetChildLayer(item.gameObject, str);
        }
    }
    void setJpgData(string fileName, byte[] data)
    {
        // Creates the parent folder first so WriteAllBytes does not fail on a missing directory;
        // CreateDirectory does nothing if the folder already exists.
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName)));
        System.IO.File.WriteAllBytes(fileName, data);
    }
    IEnumerator getScreenTexture(string fileName)
    {
        // ReadPixels reads the current render target, so it waits until the frame is fully
        // rendered; the method must be run with StartCoroutine.
        yield return new WaitForEndOfFrame();
        Texture2D ss = new Texture2D(Screen.width, Screen.height);
        ss.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        ss.Apply();
        byte[] ssBytes = ss.EncodeToPNG();
        // The bytes are PNG-encoded, and ".png" is appended to the given name.
        setJpgData(fileName + ".png", ssBytes);
    }
    void MoveGameObjectByMouse(GameObject tmpGmeObj, float oldMouseX, float oldMouseY, float newMouseX, float newMouseY)
    {
        Vector3 oldPosition;
        Vector3 newPosition;
        bool isMoved = false;

        // Stays null when no LabObject has this name; the link path below is then skipped.
        LabObject tmpObj = Lab3D.FindLabObjectByName(tmpGmeObj.name);
        foreach (Lab3D.TranslateControl item in Lab3D.tranCtrls)
        {
            if (item.gameObject != tmpGmeObj)
            {
                continue;
            }
            // Type 0 projects both mouse positions at the object's distance from this camera, so a
            // given pixel movement gives a larger world shift for farther objects.
            if (item.type == 0)
            {
                oldPosition = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                newPosition = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                tmpGmeObj.transform.Translate(newPosition - oldPosition, Space.World);
                if (item.isCheckMinMax)
                {
                    Vector3 localPos = tmpGmeObj.transform.localPosition;
                    localPos.x = Mathf.Clamp(localPos.x, item.min.x, item.max.x);
                    localPos.y = Mathf.Clamp(localPos.y, item.min.y, item.max.y);
                    localPos.z = Mathf.Clamp(localPos.z, item.min.z, item.max.z);
                    tmpGmeObj.transform.localPosition = localPos;
                }
                isMoved = true;
                break;
            }

            // For other types, the control plane is placed in the object's parent space at the
            // control's offset and rotation, giving the surface the mouse ray is cast against.
            TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
            TCControlPlane.transform.localRotation = Quaternion.identity;
            TCControlPlane.transform.localPosition = item.position;
            TCControlPlane.transform.Rotate(item.rotate);
            // On the first call of a drag with a non-local control, the object is snapped onto the
            // plane. The grab offset is then reduced by the same shift, so the cursor keeps its
            // place relative to the object.
            if (isFirstMove && !item.isLocal)
            {
                Vector3 tmpPos = tmpGmeObj.transform.position;
                tmpGmeObj.transform.position = Math3D.GetFootOfPlane3D(tmpGmeObj.transform.position, TCControlPlane.transform.TransformDirection(Vector3.up), TCControlPlane.transform.position);
                RayCastPointToPosition -= tmpGmeObj.transform.position - tmpPos;
            }
            // Keeps the plane's orientation but moves it through the original grab point.
            TCControlPlane.transform.position = RayCastPoint;
            // Uses the tmpMouseX/tmpMouseY fields, not the newMouse parameters.
            Ray mouseRay = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0));
            int layerMask = 1 << LayerMask.NameToLayer("TCBoxMiddle");
            RaycastHit hit;
            // Subtracting the offset keeps the grabbed point under the cursor. If nothing is hit
            // within 100 units, the position stays as it was.
            if (Physics.Raycast(mouseRay, out hit, 100, layerMask))
            {
                tmpGmeObj.transform.position = hit.point - RayCastPointToPosition;
            }

            // Per-axis clamp of the local position, applied to type 1 only.
            if (item.type == 1 && item.isCheckMinMax)
            {
                Vector3 localPos = tmpGmeObj.transform.localPosition;
                if (localPos.x < item.min.x) localPos.x = item.min.x;
                if (localPos.x > item.max.x) localPos.x = item.max.x;
                if (localPos.y < item.min.y) localPos.y = item.min.y;
                if (localPos.y > item.max.y) localPos.y = item.max.y;
                if (localPos.z < item.min.z) localPos.z = item.min.z;
                if (localPos.z > item.max.z) localPos.z = item.max.z;
                tmpGmeObj.transform.localPosition = localPos;
            }
            // Types 2 and 3 both project the local position onto the line from lineBegin to
            // lineEnd and differ only in the final flag.
            if (item.type == 2)
            {
                tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, item.lineBegin, item.lineEnd, false);
            }
            else if (item.type == 3)
            {
                tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, item.lineBegin, item.lineEnd, true);
            }
            // Only the first control whose gameObject matches is applied.
            isMoved = true;
            break;
        }

        // Tried only when no translate control matched.
        if (tmpObj != null && !isMoved)
        {
            foreach (Lab3D.LinkedTo cLink in tmpObj.linkedTos)
            {
                if (cLink.linkType != "points")
                {
                    continue;
                }
                // Locks the object's z to the linked object's z.
                tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y, Lab3D.FindLabObjectByGuid(cLink.guid).gmeObj.transform.position.z);
                LabObject linkObj = Lab3D.FindLabObjectByGuid(cLink.guid);
                TCControlPlane.transform.position = linkObj.gmeObj.transform.position;
                TCControlPlane.transform.rotation = Quaternion.identity;
                TCControlPlane.transform.Rotate(90, 0, 0);
                TCControlPlane.transform.position = RayCastPoint;
                // Shifts the offset by how far the object moved since the previous call's recorded
                // position.
                RayCastPointToPosition -= tmpGmeObj.transform.position - oldPositionUsedByMove;
                Ray mouseRay = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0));
                int layerMask = 1 << LayerMask.NameToLayer("TCBoxMiddle");
                RaycastHit hit;
                if (Physics.Raycast(mouseRay, out hit, 100, layerMask))
                {
                    tmpGmeObj.transform.position = hit.point - RayCastPointToPosition;
                }
                isMoved = true;
                break;
            }
        }

        if (!isMoved)
        {
            oldPosition = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            newPosition = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            tmpGmeObj.transform.Translate(newPosition - oldPosition, Space.World);
        }

        // Runs after every path.
        Lab3D.FixPosition(tmpObj);
        // Recorded for the next call's offset correction and first-move check.
        oldPositionUsedByMove = tmpGmeObj.transform.position;
        isFirstMove = false;
    }
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    public void ClearAll()
    {
        foreach (GameObject item in Lab3D.Players)
        {
            item.tag = "Players";
            Destroy(item);
        }
        foreach (GameObject item in Lab3D.PlayerControllers)
        {
            item.tag = "Players";
            Destroy(item);
        }
        // Lab3D's registries are emptied and object numbering restarts at 0.
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.ObjNameNO = 0;

        if (Lab3D.labScene.isTCBoxA)
        {
            LabObject tmpObj = Lab3D.FindLabObjectByNameSW("points");
            if (tmpObj == null)
            {
                // Spawned slightly below y = 0.
                Instantiate(Resources.Load("Lab/IOBox.LabScene/LabScene/bg.moban/ZXTBackground_350x350cm_yp"), new Vector3(0, -0.0004f, 0), Quaternion.identity);
            }
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
