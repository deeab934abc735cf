/*
 * Returns from an additively loaded scene. OnGoBack makes NextScene the active scene and disables
 * the referenced EventSystem. After half a second it re-enables the interact prompt and the named
 * desk's collider, then unloads ThisScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GoBack : MonoBehaviour
{
    [SerializeField]
    private string ThisScene;
    [SerializeField]
    private string NextScene;
    [SerializeField]
    private GameObject Event;
    [SerializeField]
    private string deskName;
    GameObject interact;
    GameObject colliderObject;

   public void OnGoBack()
    {
        StartCoroutine(BackCoroutine());
    }
    IEnumerator BackCoroutine()
    {        
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(NextScene));
        Event.GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = false;

        // Takes the first object tagged interact. If none exists, indexing throws and the
        // coroutine ends before the scene is unloaded.
        interact = GameObject.FindGameObjectsWithTag("interact")[0];
        // Find matches by name among active objects, so the desk must be active for its collider
        // to be re-enabled.
        colliderObject = GameObject.Find(deskName);

        yield return new WaitForSeconds(0.5f);
        
        interact.GetComponent<TMP_Text>().enabled = true;
        colliderObject.GetComponent<Collider>().enabled = true;
        
        Debug.Log(colliderObject.GetComponent<Collider>().enabled);
        SceneManager.UnloadSceneAsync(ThisScene);

    }


}
