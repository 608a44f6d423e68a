using Stores;
using Stores.UI;
using UnityEngine;
using UnityEngine.UI;

public class ShowItemTray : MonoBehaviour
{
    public Button showBtn;
    bool isPlayedOnce;
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ShowHideBtn()
    {
        // The flag is set to true by either handler and never reset, so every call after the first
        // goes to ShowBtnClicked.
        if(isPlayedOnce)
            ShowBtnClicked();
        else
            HideBtnClicked();
    }

    public void ShowBtnClicked()
    {
        isPlayedOnce = true;
    }
    public void HideBtnClicked()
    {
        isPlayedOnce = true;
    }
}
