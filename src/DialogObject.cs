/*
 * Asset holding an ordered list of dialogue lines, creatable from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Dialouge/DialougeObject")]
public class DialogObject : ScriptableObject
{

    [SerializeField]
    [TextArea]
    private string[] dialouge;

    /// <summary>
    /// Returns the serialized array itself, in authoring order.
    /// </summary>
    public string[] Dialouge => dialouge;
  
}
