/*
 * Holds the player's current interactable and its DialogueUI. A C press, or a call to OnScene,
 * triggers that interactable unless a dialogue is already open. The dialogue trigger zones set and
 * clear Interactable.
 */
using UnityEngine;

public class TalkToGuy : MonoBehaviour
{
    [SerializeField]
    private DialogueUI dialogueUI;

    public DialogueUI DialogueUI => dialogueUI;
    public IInteractable Interactable { get; set; }


    private void Update()
    {
        // Skipping input while open keeps the C presses that advance lines from starting the
        // dialogue again.
        if (dialogueUI.IsOpen)
        {
            return;
        }
                OnPress();
        
    }
    private void OnPress()
    {
        if(Input.GetKeyDown(KeyCode.C))
        {
            Interactable?.Interaction(this);
        }
    }
    public void OnScene()
    {
        if (dialogueUI.IsOpen)
        {
            return;
        }
        Interactable?.Interaction(this);

    }
}
