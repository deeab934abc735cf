/*
 * Animator state behaviour that, on entering its state, writes a fixed two-line string into the
 * referenced object's TMP text; computerUnblink writes the other string.
 */
using UnityEngine;
using TMPro;

public class compterBlink : StateMachineBehaviour
{

    [SerializeField]
    private GameObject text;
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        text.GetComponent<TMP_Text>().text = "_ _" + System.Environment.NewLine + "v";
    }

}
