/*
 * Keeps a list of enemy name strings through a static instance across scene loads.
 */
using UnityEngine;

public class EnemyNames : MonoBehaviour
{
    public static EnemyNames instance;
    public string[] enemynames;


    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        instance = this;
    }
}
