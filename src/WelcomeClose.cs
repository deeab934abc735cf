/*
 * Closes the welcome panel by deactivating each of its children and then the holder itself. On
 * start it gives the private and shared images random colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeClose : MonoBehaviour
{
    [SerializeField]
    public GameObject panelHolder;
    [SerializeField]
    public Image bobPrivate;
    [SerializeField]
    public Image shared;
    
    public void OnExitPress()
    {
        for (int i = 0; i < panelHolder.transform.childCount; i++)
        {
            panelHolder.transform.GetChild(i).gameObject.SetActive(false);
        }
        panelHolder.SetActive(false);
    }

    public void Start()
    {
        // Each colour channel is drawn from 0 to 1 and alpha is fixed at 1, so both colours are
        // always fully opaque.
        bobPrivate.GetComponent<Image>().color = new Color (Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),1);
        shared.GetComponent<Image>().color = new Color (Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),1);
    }

    
}
