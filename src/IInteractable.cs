/*
 * An interface with one method, Interaction, which is handed a TalkToGuy.
 */
using UnityEngine;

public interface IInteractable
{
    void Interaction(TalkToGuy talkToGuy);
}
