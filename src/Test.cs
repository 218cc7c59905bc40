/*
 * A network behaviour that syncs no state and exchanges no data.
 */
using UnityEngine;
using UnityEngine.Networking;

public class Test : NetworkBehaviour
{
    private void UNetVersion() { }


    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        // Returning false reports nothing written.
        bool writen = false;
        return writen;
    }

    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
    }
}
