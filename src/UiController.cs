using UnityEngine;
using UnityEngine.SceneManagement;

public class UiController : MonoBehaviour
{
    public GameObject pickupBtn;
    public GameObject tempObject;
    public GameObject loadingScreen;

    /// <summary>
    /// Starts loading the main menu once the loading screen is up.
    /// </summary>
    public void activateLoading()
    {
        SceneManager.LoadScene("mainmenu");
    }
}
