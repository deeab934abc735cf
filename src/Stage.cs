/*
 * Once the stage flag is set, which the other input checker does on a correct answer, it hides
 * person and shows person2 and the exit on every frame. Holding Escape quits the application.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
    public bool stage;
    [SerializeField]
    private GameObject person;
    [SerializeField]
    private GameObject person2;
    [SerializeField]
    private GameObject exit;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(stage){
            person.SetActive(false);
            person2.SetActive(true);
            exit.SetActive(true); 
        }
        if(Input.GetKey("escape"))
            Application.Quit();
    }
}
