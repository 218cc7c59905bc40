using UnityEngine;

public class ChangeName : MonoBehaviour
{
	private int Num;

 
    private void Awake()
    {
        // Loop through all the transforms and rename them.
        foreach (Transform child in transform)
        {
            // Direct children only, in sibling order: first becomes One0, the next One1.
            child.name = "One" + Num;
        	Num++;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
