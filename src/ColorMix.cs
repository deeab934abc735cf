/*
 * Blends colours on the mixing square. OnMix averages the private and shared colours into the
 * mixed image. OnAddColor either paints the mixed image with the colour Paint last stored, or,
 * once a colour is in place, repeats that average. FinishButton and Share reset it by setting
 * currentColor to brown and hasColor to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorMix : MonoBehaviour
{
    //Other colors needed to mix
    [SerializeField]
    private Image privateColor;
    [SerializeField]
    public Image sharedColor;
    //Empty gameobject to mix into
    [SerializeField]
    public Image mixedColor;
    public Color currentColor;
    public Color brown;
    public bool hasColor;
    Color white;
    public void OnMix() //Mixes the first 2 colors together
    {
        // Colour addition and division work per channel, alpha included, so (1,0,0,1) and
        // (0,0,1,1) average to (0.5,0,0.5,1).
        mixedColor.GetComponent<Image>().color = (privateColor.GetComponent<Image>().color + sharedColor.GetComponent<Image>().color)/2;
    }
    public void OnAddColor() //Pressing add with every new color shared
    {
        // The first press after a reset, or while the square shows brown, applies currentColor as
        // it is instead of averaging.
        if(mixedColor.GetComponent<Image>().color == brown || !hasColor){
            mixedColor.GetComponent<Image>().color = currentColor;
            hasColor = true;
        }else{
            mixedColor.GetComponent<Image>().color = (privateColor.GetComponent<Image>().color + sharedColor.GetComponent<Image>().color)/2;
        }
    }
}
