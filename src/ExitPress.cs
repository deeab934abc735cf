/*
 * Closes the book view from any of its eight pages. OnExitPress deactivates every panel, the panel
 * holder and the exit button, whichever page was open.
 */
using UnityEngine;
using TMPro;


public class ExitPress : MonoBehaviour
{
    
    [SerializeField]
    public GameObject panelHolder;
    [SerializeField]
    public GameObject panel1;
    [SerializeField]
    public GameObject panel2;
    [SerializeField]
    public GameObject panel3;
    [SerializeField]
    public GameObject panel4;
    [SerializeField]
    public GameObject panel5;
    [SerializeField]
    public GameObject panel6;
    [SerializeField]
    public GameObject panel7;
    [SerializeField]
    public GameObject panel8;
    
    [SerializeField]
    public GameObject exitButton;
    /// <summary>
    /// Each object is deactivated without checking its state. An unassigned panel throws and stops
    /// the method before the holder and button are hidden.
    /// </summary>
    public void OnExitPress()
    {
        panel1.SetActive(false);
        panel2.SetActive(false);
        panel3.SetActive(false);
        panel4.SetActive(false);
        panel5.SetActive(false);
        panel6.SetActive(false);
        panel7.SetActive(false);
        panel8.SetActive(false);
        panelHolder.SetActive(false);
        exitButton.SetActive(false);
    }
}
