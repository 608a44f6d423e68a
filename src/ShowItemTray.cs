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
        if(isPlayedOnce)
            ShowBtnClicked();
        else
            HideBtnClicked();
    }

    public void ShowBtnClicked()
    {
        isPlayedOnce = false;
    }
    public void HideBtnClicked()
    {
        isPlayedOnce = true;
    }
}
