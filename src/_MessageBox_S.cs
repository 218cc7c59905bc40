using UnityEngine;





public class _MessageBox_S : MonoBehaviour 

{

	public GameObject gmeTitle;
	
	public GameObject gmeMessage;
	public GameObject gmeImageTiShi;
	public GameObject gmeImageJingGao;
	
	public UnityEngine.UI.InputField inputField;
	
	public int iType;
	
	
	void Start () 
		
	{   
	}
	
	void OnDestroy()
	{
		// When the box closes, keyboard focus returns to the linked input field, if one is set.
		if(inputField != null)
			inputField.ActivateInputField();

	}
	// Update is called once per frame

	void Update () 

	{
	}

	

	/// <summary>

	/// Exits the ti shi.

	/// </summary>

	public void ExitTiShi()

	{
        Destroy(gameObject);
	}

}
