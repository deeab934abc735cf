/*
 * Moves the player object to newPos's position on OnTeleport, copying position only and leaving
 * rotation unchanged.
 */
using UnityEngine;

public class PhaseTwo : MonoBehaviour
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
