/*
 * Loads the named scene in single mode, replacing the current one, when any collider enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitPortal : MonoBehaviour
{
    
    [SerializeField]
    private string nextScene;


    void OnTriggerEnter(Collider other)
    {
        SceneManager.LoadScene(nextScene);
    }
}
