/*
 * Turns on the mixed image and stores this button's own image colour as the colour that
 * ColorMix.OnAddColor will apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paint : MonoBehaviour
{
    [SerializeField]
    private Texture2D cursorTexture;
    [SerializeField]
    private GameObject colorMix;
    public void OnPaint()
    {
        colorMix.GetComponent<ColorMix>().mixedColor.enabled = true;
        colorMix.GetComponent<ColorMix>().currentColor = GetComponent<Image>().color;
    }   
}
