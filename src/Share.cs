/*
 * Publishes the current shared colour as a new icon in the colour panel, laid out in rows. It then
 * resets the mixing square to brown and disables the share controls. A colour that equals the
 * template icon's current colour is ignored, so sharing the same colour twice in a row adds
 * nothing. The first shared colour is also copied to a separate icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour
{
    [SerializeField]
    private Image shareColor;
    [SerializeField]
    private GameObject colorIcon;
    [SerializeField]
    private GameObject colorPanel;
    [SerializeField]
    private GameObject sharedColorIcon;
    [SerializeField]
    private GameObject square;
    [SerializeField]
    private GameObject sharesquare;
    [SerializeField]
    private GameObject shareButton;
    GameObject currentIcon;
    int iconNum = 0;
    int rowNum = 0;
    bool firstShare = false;
    Vector3 iconPosition = new Vector3(15,180,0);
    public void onShare()
    {
        if(colorIcon.GetComponent<Image>().color != shareColor.color){
            colorIcon.GetComponent<Image>().color = shareColor.color;
            // The template is recoloured before it is cloned, so the clone starts with the shared
            // colour and the next comparison checks against this colour.
            currentIcon = Object.Instantiate(colorIcon, colorPanel.transform);
            currentIcon.transform.localPosition = iconPosition;
            iconNum += 1;
            // Icons step 50 units to the right. After the seventh, the row drops 50 units and x
            // resets to -35, which the += 50 below turns into 15, the first column.
            if(iconNum > 6){
                iconPosition.y -= 50;
                iconPosition.x = -35;
                iconNum = 0;
                rowNum += 1;
            }
            if(rowNum > 3){
                Debug.Log("kill");
            }
            iconPosition.x += 50;
            if(!firstShare){
                sharedColorIcon.GetComponent<Image>().color = shareColor.color;
                firstShare = true;
            }
            shareColor.color = square.GetComponent<ColorMix>().brown;
            square.GetComponent<ColorMix>().hasColor = false;
            square.GetComponent<ColorMix>().currentColor = square.GetComponent<ColorMix>().brown;
            //Shortcut to don't enable the button again
            sharesquare.GetComponent<Button>().enabled = false;
            shareButton.SetActive(false);
        }
    } 
    
}
