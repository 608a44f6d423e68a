/*
 * Holds the quadrant objects behind a static instance and switches all of them on or off together.
 */
using UnityEngine;

public class Quadrantsmanager : MonoBehaviour
{
    public static Quadrantsmanager instance;
    public GameObject[] quadrants;
    void Awake()
    {
        instance = this;
    }

    public void AllQuadrantsActive(bool val)
    {
        for (int i = 0; i < quadrants.Length; i++)
        {
            quadrants[i].SetActive(val);
        }
    }
}
