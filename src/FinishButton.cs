/*
 * Ends a mixing round. The first call copies the shared colour onto the final colour icon. Every
 * call resets the shared colour to the square's brown and clears its ColorMix, so the next
 * OnAddColor starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishButton : MonoBehaviour
{
    [SerializeField]
    private Image shareColor;
    [SerializeField]
    private GameObject finalColorIcon;
    [SerializeField]
    private GameObject square;
    bool firstShare = false;
    public void OnFinish()
    {
        if(!firstShare)
        {
            finalColorIcon.GetComponent<Image>().color = shareColor.color;
            firstShare = true;
        }
        shareColor.color = square.GetComponent<ColorMix>().brown;
        square.GetComponent<ColorMix>().hasColor = false;
        square.GetComponent<ColorMix>().currentColor = square.GetComponent<ColorMix>().brown;
    }    
}
