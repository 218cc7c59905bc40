using mVjiDBJbRPt2wl7USA;
using UnityEngine;

public class _YiBiao_ShiBoQi_S : MonoBehaviour
{
    public _YiBiao_ShiBoQi_S()
    {
		// Runs each time Unity constructs this component, before Awake or Start.
		UNrqlvEiaD5r6WCLZt.k9qw721zOAsP6();
    }

    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    internal static bool AlwaysTrue()
	{
        return true;
    }

    internal static bool AlwaysFalse()
	{
        return false;
    }

}
