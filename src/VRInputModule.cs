/*
 * An event-system input module that forwards each Process call to every VRPointer on the same
 * GameObject. The pointer array is fetched on first use and cached, so pointers added later are
 * not picked up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VRInputModule : BaseInputModule
{
    private VRPointer[] _Controllers;
    
    private VRPointer[] m_Controllers
    {
        get
        {
            if (_Controllers == null) {
                _Controllers = GetComponents<VRPointer>();
            }
                
            return _Controllers;
        }
    }

    public override void Process()
    {
        VRPointer[] controllers = m_Controllers;
        for(int i = 0; i < controllers.Length; ++i) {
            VRPointer p = controllers[i];
            p.Process();
        }
    }
}
