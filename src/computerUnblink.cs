/*
 * Animator state behaviour that sets the referenced object's TMP text to a fixed two-line string
 * whenever its state is entered, the counterpart of compterBlink.
 */
using UnityEngine;
using TMPro;

public class computerUnblink : StateMachineBehaviour
{

    [SerializeField]
    private GameObject text;
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        text.GetComponent<TMP_Text>().text = "| |" + System.Environment.NewLine + "v";
    }

}
