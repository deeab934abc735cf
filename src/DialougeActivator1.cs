/*
 * Trigger zone that registers itself as the entering player's TalkToGuy interactable and, when
 * used, opens its DialogObject in the player's DialogueUI. The prompt text shows on entry and
 * hides on exit or when dialogue starts.
 */
using UnityEngine;
using TMPro;

public class DialougeActivator1 : MonoBehaviour, IInteractable
{
    [SerializeField]
    private DialogObject dialogObject;
    [SerializeField]
    private TMP_Text iText;

    private void OnTriggerEnter(Collider other)
    {
        iText.enabled = true;
        if(other.CompareTag("Player") && other.TryGetComponent(out TalkToGuy talkToGuy))
        {
            talkToGuy.Interactable = this;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player") && other.TryGetComponent(out TalkToGuy talkToGuy))
        {
            // The type test names DialougeActivator1, so only a registration held by this zone is
            // cleared when the player leaves.
            if(talkToGuy.Interactable is DialougeActivator1 dialougeActivator && dialougeActivator == this)
            {
                talkToGuy.Interactable = null;
            }
        }
        iText.enabled = false;
    }



    public void Interaction(TalkToGuy talkToGuy)
    {
        
        talkToGuy.DialogueUI.ShowDialouge(dialogObject);
        iText.enabled = false;
        
    }
}
