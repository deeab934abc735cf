/*
 * Shows the book panel, its holder and an exit button together on OnBookPress, and hides all three
 * again on OnExitPress.
 */
using UnityEngine;
using TMPro;
public class BookPanelScript : MonoBehaviour
{
    [SerializeField]
    public GameObject panelHolder;
    [SerializeField]
    public GameObject panel;
    [SerializeField]
    public GameObject exitButton;
    public void OnBookPress()
    {
        panelHolder.SetActive(true);
        panel.SetActive(true);
        exitButton.SetActive(true);
        

    }

    /// <summary>
    /// Deactivates each object unconditionally, so it leaves all three inactive whatever state they
    /// were in.
    /// </summary>
    public void OnExitPress()
    {
        panel.SetActive(false);
        panelHolder.SetActive(false);
        

        exitButton.SetActive(false);
        
    }
}
