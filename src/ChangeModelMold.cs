using UnityEngine;

public class ChangeModelMold : MonoBehaviour {
    public GameObject[] Models;
    public static int moldNum = 1;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    //SMMgrから型番を連絡して仮想空間の機器の形を変える
    public void ChangeMold(int _moldNum)
    {
        // Only the index equal to _moldNum stays active. An out-of-range number hides every model.
        for (int i = 0; i < Models.Length; i++)
        {
            if (i == _moldNum)
            {
                Models[i].SetActive(true);
            }
            else
            {
                Models[i].SetActive(false);
            }
        }
    }

}
