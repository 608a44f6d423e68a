/*
 * Home button handler: shows the UiController's loading screen, calls activateLoading, then stops
 * the network host session.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class GameCompletePanel : MonoBehaviour
{
    UiController uicontroller;
    public Button HomeBtn;

    void Start()
    {
        uicontroller = FindObjectOfType<UiController>();
    }

    public void onClickHome()
    {
        uicontroller.loadingScreen.SetActive(true);
        uicontroller.activateLoading();
        NetworkManager.singleton.StopHost();
    }



}
