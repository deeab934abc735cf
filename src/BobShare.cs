/*
 * Copies the shared colour onto the Bob colour image and shows that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BobShare : MonoBehaviour
{
    [SerializeField]
    private Image shareColor;
    [SerializeField]
    private GameObject bobColor;
    
    
    public void OnBobShare()
    {
        bobColor.GetComponent<Image>().color = shareColor.color;
        bobColor.SetActive(true);
    }
}
