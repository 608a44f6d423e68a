/*
 * Picks the background track for the active scene each frame, switching to the main menu or
 * gameplay clip by scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CustomSoundManager : MonoBehaviour
{
    public AudioSource auidoSource;
    public AudioClip MainMenuBgSound;
    public AudioClip GameplayBgSound;
    Scene currentScene;
    void Update ()
    {
        currentScene = SceneManager.GetActiveScene();

        // Scenes with any other name leave the current clip as it is.
        switch (currentScene.name)
        {
            case "mainmenu":
                // Checking the clip first means Play runs only when the track changes, so the
                // music is not restarted every frame.
                if (auidoSource.clip != MainMenuBgSound)
                {
                    auidoSource.clip = MainMenuBgSound;
                    auidoSource.Play();
                }
                break;
            case "GamePlay":
                if (auidoSource.clip != GameplayBgSound)
                {
                    auidoSource.clip = GameplayBgSound;
                    auidoSource.Play();
                }
                break;


        }

    }
}
