/*
 * Loads a scene on top of the current one when the linked Interact is used, then hides the prompt
 * and disables the interaction trigger. It subscribes only when openFromInteraction is set and
 * loadScene is true, and it unsubscribes under the same test.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ItemInteraction : MonoBehaviour
{
    [SerializeField]
    private bool loadScene;
    [SerializeField]
    private string scene;
    [SerializeField]
    private GameObject text;
    [SerializeField]
    private Collider InteractionTrigger;


    public Interact openFromInteraction;

    private void OnEnable()
    {
        if (openFromInteraction && loadScene == true)
        {
            openFromInteraction.GetInteractEvent.HasInteracted += LoadNextScene;
        }
    }
    private void OnDisable()
    {
        if (openFromInteraction && loadScene == true)
        {
            openFromInteraction.GetInteractEvent.HasInteracted -= LoadNextScene;
        }
    }
    public void LoadNextScene()
    {
        SceneManager.LoadScene(scene, LoadSceneMode.Additive);
        
            text.GetComponent<TMP_Text>().enabled = false;
            // Physics queries ignore a disabled collider, so Player's sphere cast can no longer
            // hit this trigger.
            InteractionTrigger.enabled = false;
        
    }
}
