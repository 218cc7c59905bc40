using UnityEngine;

public class Don : MonoBehaviour
{
    public GameObject[] Donobj;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < Donobj.Length; i++)
        {
            // Listed objects survive scene loads; each must be a root object.
            DontDestroyOnLoad(Donobj[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
