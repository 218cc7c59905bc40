/*
 * Stores the first command-line argument after the program path, when there is one, and then loads
 * the general scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class StarWiondows : MonoBehaviour
{
	public void StarOptic() 
	{
		string[] sysCmdParam = System.Environment.GetCommandLineArgs();
		if(sysCmdParam.Length > 1){
			
			Lab3D.strName = sysCmdParam[1];
		}
		SceneManager.LoadScene("scene_general");
	}
}
