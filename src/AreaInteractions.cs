/*
 * Shows a prompt while something is inside this object's trigger and, when C is pressed there,
 * starts a gear puzzle. The puzzle hides the gear images under Gears, reveals three gear objects,
 * turns on a sound and an animation, and swaps the interaction trigger for another collider. The
 * static isCollided flag links the trigger callbacks to the key check in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class AreaInteractions : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance of this component reads and writes the same flag; entering or
    /// leaving any of their triggers changes it for all of them.
    /// </summary>
    public static bool isCollided = false;
    [SerializeField]
    private GameObject text;
    [SerializeField]
    private GameObject wrongText;
    [SerializeField]
    private Collider InteractionTrigger;
    [SerializeField]
    private GameObject Gears;
    [SerializeField]
    private Animation ligh;
    Image[] gearImages;
    [SerializeField]
    private GameObject gear1;
    [SerializeField]
    private GameObject gear2;
    [SerializeField]
    private GameObject gear3;
    [SerializeField]
    private AudioSource audio1;
    [SerializeField]
    private Collider newCollider;

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so holding C starts the puzzle
        // once per press.
        if((isCollided == true) && (Input.GetKeyDown(KeyCode.C)))
        {
            text.GetComponent<TMP_Text>().enabled = false;
            gearImages = Gears.GetComponentsInChildren<Image>();
            ActivatePuzzle();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        text.GetComponent<TMP_Text>().enabled = true;
        isCollided = true;
    }
    void OnTriggerExit()
    {
        text.GetComponent<TMP_Text>().enabled = false;
        isCollided = false;
    }
    public void ActivatePuzzle()
    {
        text.GetComponent<TMP_Text>().enabled = false;
        gearImages = Gears.GetComponentsInChildren<Image>();
        // Only the Image components are disabled; the child objects themselves stay active.
        foreach(Image Gear in gearImages)
        {
            Gear.enabled = false;
        }
        
        gear1.SetActive(true);
        gear2.SetActive(true);
        gear3.SetActive(true);
        audio1.enabled = true;
        ligh.enabled = true;
        InteractionTrigger.enabled = false;
        newCollider.enabled = true;
    }
    IEnumerator missing()
        {
        text.GetComponent<TMP_Text>().enabled = false;
            wrongText.SetActive(true);
            yield return new WaitForSeconds(3);
            wrongText.SetActive(false);
        }
}
