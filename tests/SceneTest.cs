using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from empty PlayerPrefs and a fresh "GamePlay" scene, and plays the engine's
/// part: building objects and delivering its messages to them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        foreach (Transform t in Object.FindObjectsOfType<Transform>(true))
            Object.Destroy(t.gameObject);
        SceneManager.LoadScene("GamePlay");
    }

    protected static T Add<T>(string name = null) where T : Component, new()
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    protected static void Send(params string[] messages)
    {
        foreach (string message in messages)
            foreach (Transform t in Object.FindObjectsOfType<Transform>(true))
                t.gameObject.SendMessage(message);
    }
}
