/*
 * Reveals a string in a TMP label one character at a time. Run returns the Coroutine so callers
 * can yield until the full text is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TypeWriterEffect : MonoBehaviour
{
    [SerializeField]
    private float typeWriterSpeed = 5f;

    public Coroutine Run(string textToType, TMP_Text textLabel)
    {
       return StartCoroutine(TypeText(textToType, textLabel));
    }

    private IEnumerator TypeText(string textToType, TMP_Text textLabel)
    {
        textLabel.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        float t = 0;
        int charIndex = 0;

        // An empty string skips the loop and leaves the label empty.
        while(charIndex < textToType.Length)
        {
            // t counts revealed characters: at speed 5 each second adds 5, so a 20-character line
            // takes about four seconds. Clamping keeps Substring within the string.
            t += Time.deltaTime * typeWriterSpeed;
            charIndex = Mathf.FloorToInt(t);
            charIndex = Mathf.Clamp(charIndex, 0, textToType.Length);

            textLabel.text = textToType.Substring(0, charIndex);

            yield return null;
        }
        textLabel.text = textToType;
    }
}
