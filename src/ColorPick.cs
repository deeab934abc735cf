/*
 * Reads the colour under the mouse from the picker sprite's texture, moves the selector marker to
 * that spot, and copies the colour to both the private and display images.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ColorPick : MonoBehaviour
{
    [SerializeField]
    private Image privateColor;
    [SerializeField]
    private Image displayColor;
    [SerializeField]
    private Image selector;
    [SerializeField]
    private Canvas canvas;
    public RectTransform Rect;
    public Sprite ColorTexture;
    private Vector3 mousePos;

    public void PickColor()
    {
        // Dividing the mouse and the rect's position by the canvas scale factor turns screen pixels
        // into canvas units, so they match the rect sizes used below.
        mousePos = Input.mousePosition/canvas.scaleFactor; //get the mouse position
        Vector3 pos = Rect.position/canvas.scaleFactor;
        float width = mousePos.x - pos.x - Rect.rect.width - 82;
        float height = mousePos.y - pos.y - Rect.rect.height - 29;
        // Converts canvas units to texture pixels by the ratio of texture size to rect size, then
        // truncates the result to an integer index.
        int pixelX = (int)(width * (ColorTexture.texture.width/Rect.rect.width));
        int pixelY = (int)(height * (ColorTexture.texture.height/Rect.rect.height));
        Color newColor = ColorTexture.texture.GetPixel(pixelX, pixelY);
        
        selector.transform.localPosition = new Vector3(width,height, 0);
        privateColor.color = newColor;
        displayColor.color = newColor; 
        
    }

}
