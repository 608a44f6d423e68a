/*
 * Publishes the last awakened DailyLevel through the static instance.
 */
using UnityEngine;

public class DailyLevel : MonoBehaviour
{
    public static DailyLevel instance;
    public GameObject[] itemForEachLevel;
    void Awake()
    {
        instance = this;
    }
}
