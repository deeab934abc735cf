/*
 * Rotates a target object about the vertical axis while the mouse drags over this object's
 * collider. It shows the resulting yaw as a whole-number shift.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class Drag : MonoBehaviour
{
    private float rotationSpeed = 2.0f;
    private float rotation;

    private int shift;
    [SerializeField]
    private TMP_Text shiftText;
    
    [SerializeField]
    private GameObject RotatedObject;

    void OnMouseDrag()
    {
        float rotationX = Input.GetAxis("Mouse X") * rotationSpeed;
        RotatedObject.transform.Rotate(Vector3.down, rotationX);
        
        rotation = RotatedObject.transform.localRotation.eulerAngles.y;

        // Yaw lies in [0, 360), so shift runs from 0 to 26; for example, 100 degrees divides to
        // 7.22 and rounds to 7.
        shift = Mathf.RoundToInt(rotation / 13.846154f);

        shiftText.text = "Shift: " + shift.ToString();
    }
}
