/*
 * Switches world gravity upward half a second after something enters this trigger. It restores
 * strong downward gravity five seconds after something leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloatScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        // Cancelling the pending change first means only the latest enter or exit takes effect;
        // re-entering within five seconds cancels the restore.
        StopAllCoroutines();
        StartCoroutine(FloatUp());
    }
    private void OnTriggerExit(Collider other)
    {
        StopAllCoroutines();
        StartCoroutine(FloatEnd());
    }
    IEnumerator FloatUp()
    {
        yield return new WaitForSeconds(0.5f);
        // Physics.gravity is global, so every rigidbody in the scene is affected.
        Physics.gravity = new Vector3(0, 2, 0);
    }
    IEnumerator FloatEnd()
    {
        yield return new WaitForSeconds(5f);
        Physics.gravity = new Vector3(0, -35, 0);
    }
}
