/*
 * Runs the same answer check and life countdown as the gear variant, but a correct answer ends
 * differently. It makes NextScene active and disables the given event system. After one second it
 * shows the tagged interact label, sets the stage flag on the first "person"-tagged object's Stage
 * component, and unloads ThisScene. Losing the last life only waits a second and logs a message.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
public class OtherInputChecker : MonoBehaviour
{
    [SerializeField]
    public TMP_InputField playerInput;
    [SerializeField]
    public GameObject correctText;
    private int lifeCount = 5;
    [SerializeField]
    public Image life_1;
    [SerializeField]
    public Image life_2;
    [SerializeField]
    public Image life_3;
    [SerializeField]
    public Image life_4;
    [SerializeField]
    public Image life_5;
    [SerializeField]
    private string ThisScene;
    [SerializeField]
    private string NextScene;
    [SerializeField]
    private GameObject Event;
    GameObject interact;
    GameObject person;
    public void OnSubmit()
    {
        if (string.Compare(playerInput.text, correctText.GetComponent<TMP_Text>().text, true) == 0)
        {
            //Correct
            StartCoroutine(UnloadCoroutine());
        }
        else
        {
            //Wrong answers subtract 1 life form player.
            switch (lifeCount)
            {
                case 5:
                    life_5.GetComponent<Image>().enabled = false;
                    break;
                case 4:
                    life_4.GetComponent<Image>().enabled = false;
                    break;
                case 3:
                    life_3.GetComponent<Image>().enabled = false;
                    break;
                case 2:
                    life_2.GetComponent<Image>().enabled = false;
                    break;
                case 1:
                    life_1.GetComponent<Image>().enabled = false;
                    StartCoroutine(UnloadWrongCoroutine());
                    break;
            }
            // This decrement runs after the switch, so the switch reads the count from before this
            // miss.
            lifeCount -= 1;
        }
    }
    IEnumerator UnloadCoroutine()
    {
        // GetSceneByName returns a valid scene only for a loaded scene, so NextScene has to be
        // loaded already for the active scene to switch.
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(NextScene));
        Event.GetComponent<EventSystem>().enabled =false;
        interact = GameObject.FindGameObjectsWithTag("interact")[0];
        person = GameObject.FindGameObjectsWithTag("person")[0];
        yield return new WaitForSeconds(1);
        interact.GetComponent<TMP_Text>().enabled = true;
        // Once stage is set, Stage.Update hides person and shows person2 and the exit on every
        // frame after this.
        person.GetComponent<Stage>().stage = true;
        SceneManager.UnloadSceneAsync(ThisScene);
    }
    IEnumerator UnloadWrongCoroutine()
    {
        yield return new WaitForSeconds(1);
        Debug.Log("Death");
    }
}
