/*
 * Builds an enclosure around this object when it starts. Five clones of gmeGround become the
 * front, back, left, right and top panels, each positioned in this object's local space and then
 * turned by a fixed rotation. Nine light positions in a 3x3 grid are then filled just under the
 * top panel: gmeCubeLight itself is moved into one cell, and eight clones of it fill the rest. The
 * always-true if blocks only group the steps, and every step runs once, in order.
 */
using UnityEngine;
public class _EnvironmentBoxA_S : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector, but Start replaces gmeFront, gmeBack, gmeLeft, gmeRight and gmeTop
    /// with new clones of gmeGround. gmeGround, gmeLines_H and gmeCubeLight must be assigned before
    /// Start runs.
    /// </summary>
    public GameObject gmeGround;
    public GameObject gmeTop;
    public GameObject gmeLeft;
    public GameObject gmeRight;
    public GameObject gmeFront;
    public GameObject gmeBack;
    public GameObject gmeLines_H;
    public GameObject gmeCubeLight;
    void Awake()
    {
    }
    void Start()
    {

        GameObject gmeLight;
        if(true)
        {
            // Each clone starts with gmeLines_H's rotation. SetParent keeps that world rotation,
            // localPosition then places the panel 30 units out and 30 up, and Rotate turns it
            // about its own axes, here -90 on X.
            gmeFront=Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
    gmeFront.transform.SetParent(transform);
            gmeFront.transform.localPosition=new Vector3(0,30,30);
            gmeFront.transform.Rotate(-90,0,0);
 gmeFront.name="gmeFront_鏄剧ず杈圭晫 1";

        }
        if(true)
        {
            gmeBack=Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
    gmeBack.transform.SetParent(transform);
            gmeBack.transform.localPosition=new Vector3(0,30,-30);
            gmeBack.transform.Rotate(90,0,0);
 gmeBack.name="gmeBack_鏄剧ず杈圭晫 1";

        }
        if(true)
        {
            gmeLeft=Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
  gmeLeft.transform.SetParent(transform);
            gmeLeft.transform.localPosition=new Vector3(-30,30,0);
            gmeLeft.transform.Rotate(0,0,-90);
 gmeLeft.name="gmeLeft_鏄剧ず杈圭晫 1";
        }
        if(true)
        {
            gmeRight=Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
  gmeRight.transform.SetParent(transform);
            gmeRight.transform.localPosition=new Vector3(30,30,0);
            gmeRight.transform.Rotate(0,0,90);
 gmeRight.name="gmeRight_鏄剧ず杈圭晫 1";
        }
        if(true)
        {
            // The top panel sits at height 50 and is flipped 180 degrees on X.
            gmeTop=Instantiate(gmeGround, Vector3.zero, gmeLines_H.transform.rotation);
   gmeTop.transform.SetParent(transform);
            gmeTop.transform.localPosition=new Vector3(0,50,0);
            gmeTop.transform.Rotate(180,0,0);
 gmeTop.name="gmeTop_鏄剧ず杈圭晫 1";
        }

        if(true)
        {
            // The grid uses x and z values of -19.5, 0 and 19.5 at height 49.8. The original
            // object takes the cell (0, 19.5) in its own parent's space, and the eight clones
            // below take the other cells.
            gmeCubeLight.transform.localPosition=new Vector3(0,49.8f,19.5f);

            // gmeLight keeps only the latest clone; earlier ones are reached through this object's
            // children.
            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(-19.5f,49.8f,19.5f);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(19.5f,49.8f,19.5f);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(0,49.8f,-19.5f);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(-19.5f,49.8f,-19.5f);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(19.5f,49.8f,-19.5f);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(0,49.8f,0);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(-19.5f,49.8f,0);

            gmeLight=Instantiate(gmeCubeLight, Vector3.zero, Quaternion.identity);
  gmeLight.transform.SetParent(transform);
            gmeLight.transform.localPosition=new Vector3(19.5f,49.8f,0);

        }

    }
}
