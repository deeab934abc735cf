/*
 * Plays the assigned audio source four seconds after the scene starts, timed by a coroutine
 * launched from Start.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DreamMusic : MonoBehaviour
{
    [SerializeField]
    private AudioSource audioS;
    
    void Start()
    {
        StartCoroutine(AudioPlay());
        
        
    }
    IEnumerator AudioPlay()
    {
        yield return new WaitForSeconds(4f);
        audioS.Play();

    }

}
