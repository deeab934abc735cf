/*
 * Marks an object the player can use. CallInteract records which Player triggered it and raises
 * the InteractEvent, whose subscribers can read that player through GetPlayer.
 */
using UnityEngine;


public class Interact : MonoBehaviour
{
    private Player player;

    public InteractEvent GetInteractEvent
    {
        get
        {
            // The field is initialised at construction, so this branch only runs if it has been
            // set to null.
            if(interact == null)
            {
                interact = new InteractEvent();
            }
            return interact;
        }
    }
    public Player GetPlayer
    {
        get
        {
            return player;
        }
    }

    InteractEvent interact = new InteractEvent();
    public void CallInteract(Player interactedPlayer)
    {
        player = interactedPlayer;
        interact.CallInteractEvent();
    }
}
