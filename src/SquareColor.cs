/*
 * Copies the source image's colour onto this square's image when OnCubeColor is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class SquareColor : MonoBehaviour
{
    [SerializeField]
    private Image color;
    [SerializeField]
    private Image thisColor;
    public void OnCubeColor()
    {
        thisColor.GetComponent<Image>().color = color.GetComponent<Image>().color;
    }
}
