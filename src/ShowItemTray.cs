/*
 * Tracks a hidden flag that each ShowHideBtn call flips through the show and hide handlers; the
 * object is kept across scene loads.
 */
using Stores;
using Stores.UI;
using UnityEngine;
using UnityEngine.UI;

public class ShowItemTray : MonoBehaviour
{
    public Button showBtn;
    bool isHidden;
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ShowHideBtn()
    {
        if(isHidden)
            ShowBtnClicked();
        else
            HideBtnClicked();
    }

    public void ShowBtnClicked()
    {
        isHidden = false;
    }
    public void HideBtnClicked()
    {
        isHidden = true;
    }
}
