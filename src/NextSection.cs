/*
 * Moves the player object to newPos's position when OnTeleport is called; DialogueUI1 calls it
 * after its dialogue ends.
 */
using UnityEngine;

public class NextSection : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private GameObject newPos;
    public void OnTeleport()
    {
        player.transform.position = newPos.transform.position;
    }
  
}
