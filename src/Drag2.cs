/*
 * Turns the target object about the vertical axis by horizontal mouse movement while the mouse
 * drags over this object's collider.
 */
using UnityEngine;

public class Drag2 : MonoBehaviour
{
    private float rotationSpeed = 2.0f;
    

    
    [SerializeField]
    private GameObject RotatedObject;
    void OnMouseDrag()
    {
        float rotationX = Input.GetAxis("Mouse X") * rotationSpeed;
        RotatedObject.transform.Rotate(Vector3.down, rotationX);
        
    }
}
