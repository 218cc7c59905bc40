using UnityEngine;

namespace JalriTec
{
    public class GameControl : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            // Application.Quit has no effect inside the editor.
            if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();

            // A button named "tt" must exist in the Input Manager. Pressing it reloads build index
            // 0.
            if (Input.GetButtonDown("tt")) Application.LoadLevel(0);
        }
    }
}
