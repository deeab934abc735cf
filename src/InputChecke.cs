/*
 * Checks the typed answer against the text of a reference object when the player submits, ignoring
 * case. A match makes NextScene the active scene and turns off the given event system. One second
 * later it shows an interact label and the gear image picked by gearNum, then unloads this scene.
 * Each miss hides one life image, counting down from life_5. The miss that hides life_1 shows the
 * tagged death text and panel after a second, then loads NextScene a second after that.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
public class InputChecke : MonoBehaviour
{
    [SerializeField]
    public TMP_InputField playerInput;
    [SerializeField]
    public GameObject correctText;
    /// <summary>
    /// Lives left; the switch below uses this value to pick which image to hide, so 5 hides life_5,
    /// 4 hides life_4, and so on down to 1.
    /// </summary>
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
    [SerializeField]
    private int gearNum;
    GameObject gear;
    GameObject interact;
    GameObject death;
    GameObject panel;
    public void OnSubmit()
    {
        // The comparison ignores case because the last argument is true, and a result of 0 means a
        // match, so "Paris" and "paris" both count as correct.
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
            lifeCount -= 1;
        }
    }
    IEnumerator UnloadCoroutine()
    {
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(NextScene));
        Event.GetComponent<EventSystem>().enabled =false;
        interact = GameObject.FindGameObjectsWithTag("interact")[0];
        // gearNum counts from 1: a gearNum of 3 takes the third object returned for the "gear"
        // tag.
        gear = GameObject.FindGameObjectsWithTag("gear")[gearNum-1];
        yield return new WaitForSeconds(1);
        interact.GetComponent<TMP_Text>().enabled = true;
        gear.GetComponent<Image>().enabled = true;
        SceneManager.UnloadSceneAsync(ThisScene);
    }
    IEnumerator UnloadWrongCoroutine()
    {
        death = GameObject.FindGameObjectsWithTag("death")[0];
        panel = GameObject.FindGameObjectsWithTag("panel")[0];
        yield return new WaitForSeconds(1);
        death.GetComponent<TMP_Text>().enabled = true;
        panel.GetComponent<Image>().enabled = true;
        StartCoroutine(DeathCoroutine());
    }
    IEnumerator DeathCoroutine()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(NextScene);
    }
}
