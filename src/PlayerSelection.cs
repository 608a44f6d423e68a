/*
 * Copies the index of the GUICharacterPreset on this object once at start.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour
{
    public int index;
 
    void Start ()
    {
        index = GetComponent<GUICharacterPreset>().Index;
    }
}
