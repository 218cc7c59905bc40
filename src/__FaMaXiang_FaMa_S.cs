/*
 * At start, detaches its child objects and sets the parent name on the lab entries of seven weight
 * objects to the box object's name. It then destroys its own game object and refreshes the player
 * and player control.
 */
using UnityEngine;

/// <summary>
/// 标识：__FaMaXiang_FaMa_S_src
/// </summary>
public class __FaMaXiang_FaMa_S : MonoBehaviour
{
    public GameObject gmeFaMaXiang;
    
    
    public GameObject gmeFaMa5g;
    public GameObject gmeFaMa5g2;
    public GameObject gmeFaMa10g;
    public GameObject gmeFaMa10g2;
    public GameObject gmeFaMa20g;
    public GameObject gmeFaMa50g;
    public GameObject gmeFaMa100g;
    // Use this for initialization
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // Detaching first turns the children into root objects, so they outlive the
        // DestroyImmediate call below.
        transform.DetachChildren();
        // Each of the seven weight fields gets the same box name as its recorded parent.
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa5g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa10g2).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa20g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa50g).parentName = gmeFaMaXiang.name;
        Lab3D.FindLabObjectByGameObject(gmeFaMa100g).parentName = gmeFaMaXiang.name;
        DestroyImmediate(this.gameObject);
        // Runs after this object is already destroyed, so the refresh sees the scene without it.
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void UpdateLinkByPropertys()
    {
    }

    public void UpdateLinkToPropertys()
    {
    }
}
