/*
 * Each frame casts a sphere forward from the player. If the first thing hit within 2 units has an
 * Interact component, it shows the prompt text, and on an E press it calls that Interact with this
 * player.
 */
using UnityEngine;
using TMPro;

public class Player : MonoBehaviour
{
    [SerializeField]
    private GameObject Text;
    [SerializeField]
    private GameObject orientation;


    private void Update()
    {
        PlayerInteract();
    }


    public void PlayerInteract()
    {
        Vector3 raySpawn = transform.position;
        float sphereRadius = 0.5f;
        Vector3 radiusDirection = orientation.transform.forward;

        // The sphere has radius 0.5 and travels along orientation's forward up to 2 units. Only
        // the first hit counts, so a non-interactable object in front hides the prompt even if an
        // interactable lies behind it.
        if (Physics.SphereCast(raySpawn, sphereRadius, radiusDirection, out RaycastHit hit, 2))
        {
            Interact interactable = hit.transform.GetComponent<Interact>();

            if (interactable)
            {
                Text.GetComponent<TMP_Text>().enabled = true;
            }
            else
            {
                Text.GetComponent<TMP_Text>().enabled = false;
            }

            if (Input.GetKeyDown(KeyCode.E) && interactable)
            {
                interactable.CallInteract(this);
                return;
            }
        }

        else
        {
            Text.GetComponent<TMP_Text>().enabled = false;
        }
    }
}
