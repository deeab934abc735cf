/*
 * Unlocks and shows the mouse cursor when the scene starts, undoing the locked, hidden cursor that
 * ThirdPersonCam sets.
 */
using UnityEngine;


public class CursorAppear : MonoBehaviour
{
    private void Start() 
    {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;        
    }
}
