/*
 * Holds a public gear count and an active flag that starts true; it has no behaviour of its own.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GearScript : MonoBehaviour
{
    public int gears;
    public bool active = true;
}
