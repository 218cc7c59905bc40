/*
 * Adds a Lab3D.TranslateControl for this object to Lab3D.tranCtrls in Awake and copies the
 * inspector settings into it. Refresh copies the settings again into the entry that
 * Lab3D.FindTCByGameObject returns, and RemoveTC takes the entry out of the list. Start saves the
 * local position. While the object is Untagged, Update either keeps that saved position up to date
 * (WayPoint layer) or moves the object back to it every frame.
 */
using UnityEngine;

// 变换构造器

public partial class TCControler : MonoBehaviour
{
    public int          tcType=0;            // when transcontrol type exist, the type will only work;
    public bool         isLocal = true;      // the position param is a local or world vector;
    public bool         isCheckMinMax=false; // use minxmax to limit control moving;
    public Vector3      localPosition;      // Position that record at Star;

    private void Awake()
    {
        Lab3D.TranslateControl TC = new Lab3D.TranslateControl();

        TC.gameObject   = gameObject;
        TC.type         = tcType;
        TC.isLocal      = isLocal;
        TC.isCheckMinMax= isCheckMinMax;
        TC.min          = min;
        TC.max          = max;
        TC.max.y        = max.y;
        TC.max.z        = max.z;
        TC.lineBegin    = lineBegin;
        TC.lineEnd      = lineEnd;
        TC.position     = tcPosition;
        TC.rotate       = tcRotate;

        // Every Awake adds a new entry, and nothing here checks whether one is already in the
        // list.
        Lab3D.tranCtrls.Add(TC);
    }
    private void Start()
    {
        //Save;
        localPosition = gameObject.transform.localPosition;
    }

    private void Update()
    {
        if (gameObject.tag == "Untagged")
        {
            if (gameObject.layer == LayerMask.NameToLayer("WayPoint"))
            {
                localPosition = gameObject.transform.localPosition;
            }
            else
            {
                // On any other layer the object is held in place: a move made elsewhere is undone
                // each frame.
                gameObject.transform.localPosition = localPosition;
            }
        }
    }
    
    //If have new parameter, please refresh;
    public void Refresh()
    {
        Lab3D.TranslateControl _TS = Lab3D.FindTCByGameObject(gameObject);
        // If no entry is found, Refresh changes nothing.
        if (_TS != null)
        {
            _TS.type            = tcType;
            _TS.isLocal         = isLocal;
            _TS.isCheckMinMax   = isCheckMinMax;
            _TS.min             = min;
            _TS.max             = max;
            _TS.max.y           = max.y;
            _TS.max.z           = max.z;
            _TS.lineBegin       = lineBegin;
            _TS.lineEnd         = lineEnd;
            _TS.position        = tcPosition;
            _TS.rotate          = tcRotate;
        }
    }

    public void RemoveTC()
    {
        for (int i = 0;i< Lab3D.tranCtrls.Count;i ++)
        {
            // The match is by name, not by reference, so the first entry whose object has the same
            // name is the one removed.
            if (Lab3D.tranCtrls[i].gameObject.name == gameObject.name)
            {
                Lab3D.tranCtrls.Remove(Lab3D.tranCtrls[i]);
                break;
            }
        }
    }
}
