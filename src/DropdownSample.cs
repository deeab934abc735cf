/*
 * On button press, writes both dropdowns' selected indices to the text. It writes an error instead
 * when the placeholder dropdown's value is below 0, which this code treats as no selection.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    
    [SerializeField]
    private TextMeshProUGUI text;
    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1
            ? "Selected values:\n" + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value
            : "Error: Please make a selection";
    }
}
