/*
 * Runs the seven-day reward panel. Awake finds the scene's CheckDailyBonuns, disables every day
 * button, writes each amount into the button's label and shows the collected marker on days
 * already claimed. ActiveRewardImage, reached through CheckDailyBonuns.ShowRewardButton, enables
 * only the button for the current day. Each RewardCollected_DayN handler forwards its amount to
 * CheckDailyBonuns, marks the button collected and disabled, then plays the coin effect and sound.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class DailyBonusUiController : MonoBehaviour
{
   /// <summary>
   /// Indexed 0 to 6 by day; each button needs a collected marker as child 0 and a Text label as
   /// child 1.
   /// </summary>
   public List<Button> RewardImages;

    CheckDailyBonuns refCheckDailyBonus;

    /// <summary>
    /// Coin amounts per day, parallel to RewardImages; both lists need at least seven entries or
    /// the loops below throw.
    /// </summary>
    public List<int> RewardAmount;

    public AudioClip CoinSound;
    public GameObject CoinsEffect;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        // Every use of refCheckDailyBonus depends on this lookup; when none is found, the setup
        // below is skipped entirely.
        refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns>();

        if (refCheckDailyBonus!=null)
        {
            int total_days_login = refCheckDailyBonus.CurrentGiftStatus();

            for(int i=0;i<7;i++)
            {
                RewardImages[i].interactable = false;
                // An amount of 50 shows as "X50" on child 1.
                RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = "X"+RewardAmount[i];
                Debug.Log("name is :" + RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.name);


            }

            if(total_days_login!=0)
            {
               
                // A counter of 3 shows markers on the first three buttons, days 1 to 3.
                for(int i=0;i<total_days_login;i++)
                {
                    RewardImages[i].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);

                    
                }


               
            }

            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hiding the panel does not rerun Awake when it is shown again, so labels and markers keep
    /// their current state.
    /// </summary>
    public void ClosePress()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The seven day handlers differ only in the list index they use, 0 for day one through 6 for
    /// day seven.
    /// </summary>
    public void RewardCollected_Day1()
    {
        // RewardCollected also adds the amount to the Cash pref; ShowCoins_Effect_And_Sound
        // then adds it again to the gold pref, so each claim credits two separate keys.
        refCheckDailyBonus.RewardCollected(RewardAmount[0]);
        // Turns on the same child 0 marker that Awake shows for claimed days.
        RewardImages[0].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        // Disabling the button keeps this day from being claimed again while the panel stays open.
        RewardImages[0].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(0);
    }

    public void RewardCollected_Day2()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[1]);
        RewardImages[1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[1].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(1);
    }

    public void RewardCollected_Day3()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[2]);
        RewardImages[2].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[2].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(2);
    }

    public void RewardCollected_Day4()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[3]);
        RewardImages[3].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[3].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(3);
    }

    public void RewardCollected_Day5()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[4]);
        RewardImages[4].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[4].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(4);
    }

    public void RewardCollected_Day6()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[5]);
        RewardImages[5].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[5].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(5);
    }

    public void RewardCollected_Day7()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[6]);
        RewardImages[6].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[6].interactable = false;

        //show coins after collection has been done
        ShowCoins_Effect_And_Sound(6);
    }

    public void ShowCoins_Effect_And_Sound(int id)
    {
        // GetInt returns 0 when the gold key is missing, so the first credit starts from zero.
        PlayerPrefs.SetInt("gold", PlayerPrefs.GetInt("gold") + RewardAmount[id]);

        GameObject effect=Instantiate(CoinsEffect, transform.position, Quaternion.identity);
        // The parent is set with worldPositionStays false, so the next line still has to move the
        // effect onto the button's world position.
        effect.transform.SetParent(RewardImages[id].transform, false);
        // Only x and y come from the button; z stays as instantiated so the particles keep their
        // depth.
        effect.transform.position = new Vector3(RewardImages[id].transform.position.x, RewardImages[id].transform.position.y, effect.transform.position.z);
        effect.transform.eulerAngles = new Vector3(0, -180, 0);

        // Camera.main must exist, meaning a camera tagged MainCamera, for the clip to have a
        // position.
        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);

        print("particle has been shown");


        // The effect object is removed two seconds after it is spawned.
        Destroy(effect, 2);
    }


    public void ActiveRewardImage()
    {
        int Active_reward = refCheckDailyBonus.CurrentGiftStatus();
        // A counter value of 2 makes the third button, day 3, the only clickable one.
        RewardImages[Active_reward].interactable = true;
    }
}
