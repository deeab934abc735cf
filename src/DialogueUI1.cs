/*
 * Same dialogue box flow as DialogueUI, typing each line and waiting between lines. Lines advance
 * on Space rather than C. When the last line is dismissed, the box is closed and the NextSection
 * reference teleports the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueUI1 : MonoBehaviour
{

    [SerializeField]
    private TMP_Text textLabel;
    [SerializeField]
    private GameObject dialougeBox;
    [SerializeField]
    private NextSection next;


    private TypeWriterEffect typeWriterEffect;

    public bool IsOpen { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        typeWriterEffect = GetComponent<TypeWriterEffect>();

        CloseDialougeBox();
    }

    public void ShowDialouge(DialogObject dialogObject)
    {
        IsOpen = true;
        dialougeBox.SetActive(true);
        StartCoroutine(StepThroughDialouge(dialogObject));
    }

    private IEnumerator StepThroughDialouge(DialogObject dialogObject)
    {
        yield return new WaitForSeconds(1f);
        foreach(string dialouge in dialogObject.Dialouge)
        {
            yield return typeWriterEffect.Run(dialouge, textLabel);

            yield return new WaitUntil(() => Input.GetKeyDown(KeyCode.Space));
        }

        CloseDialougeBox();
        // Runs after the box is closed, so IsOpen is already false when the player is moved.
        next.OnTeleport();

    }

    private void CloseDialougeBox()
    {
        IsOpen = false;
        dialougeBox.SetActive(false);
        textLabel.text = string.Empty;
        
        
    }
}
