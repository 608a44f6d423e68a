/*
 * Decides at scene start whether the daily bonus panel opens, and records each claim in
 * PlayerPrefs. Start opens it on a first run, when no HasLogin key exists, or when more than 24
 * hours have passed since the stored LoginDayTime. In both cases it schedules the panel and the
 * reward button one second later. DailyBonusUiController calls CurrentGiftStatus to pick the day,
 * and RewardCollected to credit cash, advance the day counter and restamp the time.
 */
using UnityEngine;
public class CheckDailyBonuns : MonoBehaviour
{
    public GameObject DailyBonus;

    /// <summary>
    /// Cached in Awake, which runs before Start, so the delayed ShowRewardButton can already use
    /// it.
    /// </summary>
    DailyBonusUiController refDailyBonusUIController;
    // Start is called before the first frame update
    void Start()
    {
        string LoginDayTime;

        System.DateTime LastTime = System.DateTime.Now;

        //check if user has login first time
        if(PlayerPrefs.HasKey("HasLogin")==false)
        {
            Debug.Log("user has login first time");
            // This uses the current culture's DateTime format, and Convert.ToDateTime in the else
            // branch reads it back with the same culture settings.
            LoginDayTime = LastTime.ToString();
            PlayerPrefs.SetString("LoginDayTime", LoginDayTime);
            Debug.Log("use is login first time . give reward");
            // Invoke looks methods up by name after one second, so renaming ShowDailyBonusPopUp or
            // ShowRewardButton breaks these calls.
            Invoke("ShowDailyBonusPopUp",1f);
            Invoke("ShowRewardButton", 1f);
            
        }

        //check if it is login after 24 hours
        else
        {
            LoginDayTime = PlayerPrefs.GetString("LoginDayTime");

            System.DateTime OldDate = System.Convert.ToDateTime(LoginDayTime);

            System.TimeSpan Difference = LastTime - OldDate;

            Debug.Log("time difference is : " + Difference.Hours + " dfsd"+Difference.TotalHours+ "days : "+Difference.TotalDays);

            // A stored time 30 hours ago gives TotalHours 30 and opens the panel; at 20 hours
            // neither test is true and nothing opens.
            if(Difference.TotalHours>24 || Difference.TotalDays>1)
            {
                Debug.Log("it is login after 24 hours");
                Invoke("ShowDailyBonusPopUp", 1f);
                Invoke("ShowRewardButton", 1f);
            }
        }
        
    }

    private void Awake()
    {
        refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowDailyBonusPopUp()
    {
        DailyBonus.SetActive(true);
    }

    public void ShowRewardButton()
    {
        if(refDailyBonusUIController!=null)
        {
            refDailyBonusUIController.ActiveRewardImage();
        }
    }

    public int CurrentGiftStatus()
    {
        // Index of the next day to claim, 0 when the key was never written; RewardCollected keeps
        // it between 0 and 6.
        int current_status = PlayerPrefs.GetInt("CurrentGiftCollected", 0);

        Debug.Log("current gift status is : " + current_status);
        return current_status;
    }

    public void RewardCollected(int reward)
    {


        // HasKey only tests that the key exists, so any value makes later Starts take the 24-hour
        // branch; until a reward is claimed, every Start counts as a first run.
        PlayerPrefs.SetInt("HasLogin", 0);          //set has login  true 

        int Current = PlayerPrefs.GetInt("CurrentGiftCollected");      //get current day 

        PlayerPrefs.SetInt("CurrentGiftCollected", Current + 1);

        int cash = PlayerPrefs.GetInt(GameConfiguration.gameCashKey,0);

        cash = cash + reward;

        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, cash);

       
        // Current holds the value before the increment: on the seventh claim it is 6, the counter
        // becomes 7 and is then reset to 0, so day one comes next.
        if(Current>=6)
        {
            PlayerPrefs.SetInt("CurrentGiftCollected", 0);
        }
        // Restamps LoginDayTime, so the next panel needs another 24 hours counted from this claim.
        ResetTime();

    }

    

    public void ResetTime()
    {
        string LoginDayTime;

        System.DateTime LastTime = System.DateTime.Now;

        LoginDayTime = LastTime.ToString();

        PlayerPrefs.SetString("LoginDayTime", LoginDayTime);

    }

   
}
