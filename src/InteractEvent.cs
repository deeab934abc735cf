/*
 * Plain C# event wrapper; CallInteractEvent invokes every subscribed handler and does nothing when
 * none are attached.
 */
using UnityEngine;
using UnityEngine.Events;


public class InteractEvent
{
    public event InteractHandler HasInteracted;
    public delegate void InteractHandler();

    public void CallInteractEvent()
    {
        HasInteracted?.Invoke();
    }
}
