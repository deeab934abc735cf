/*
 * Enables the EventSystem on the referenced object at scene start so UI input is processed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class eventSys : MonoBehaviour
{
    [SerializeField]
    private GameObject Event;

    void Start()
    {
        Event.GetComponent<EventSystem>().enabled = true;
    }
    


}
