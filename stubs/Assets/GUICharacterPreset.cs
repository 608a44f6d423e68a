// Stands in for the character preset component of the character kit the game builds on: only the
// Index that PlayerSelection reads.
using UnityEngine;

public class GUICharacterPreset : MonoBehaviour
{
    public int Index;
}
