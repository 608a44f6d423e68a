/*
 * Wraps PlayerPrefs with shared key names and helpers, and keeps one instance of the component
 * alive across scene loads. Awake seeds default values once, guarded by the "default" key, and
 * forces the selected level to 1 every time it runs. The mission helpers form a small state
 * machine kept in prefs: PlayingMission marks a mission as playing and stamps a start time,
 * StartWaitingForNewMission switches to waiting, and resetGame clears everything. Start times are
 * stored as round-trip "O" strings, and CalculateTimeDifference measures seconds from them.
 */
using UnityEngine;
public class GameConfiguration : MonoBehaviour {

	
	/// <summary>
	/// The first component to wake sets this field, and duplicates compare themselves against it.
	/// </summary>
	public static GameConfiguration instance;
	
	public static string radarKey = "radar";
	public static string selectedWeapon = "playerWeapon";
	public static string selectedLastWeaponTypeKey = "weaponType";
	public static string selectedLastPrimaryWeaponKey = "primaryWeapon";
	public static string selectedLastSecondaryWeaponKey = "secondaryWeapon";
	public static string gameCashKey = "Cash";
	public static string selectedSecondaryWeapon = "playerSecondaryWeapon";
	public static string gameSoundKey = "sound";
	public static string gameMusicKey = "music";
	public static string selectedLevelKey = "selectedLevel";
	public static string levelKey = "level";
	public static string sensitivityKey = "sensitivity";

	public static string missionStartKey = "missionStart";
	public static string missionTimeSetKey = "missionTimeSet";
	public static string currentPlayingMissionKey = "currentPlayingMissionKey";
	public static string isPlayingMission = "isPlayingMission";

	public static string currentWaitingMissionKey = "currentWaitingMissionKey";
	public static string isWaitingForNewMision = "isWaitingForNewMission";
	public static string SelectedLevel = "CurrentSelectedLevel";
	public static string gameGoldKey = "goldBar";
	/// <summary>
	/// The round-trip DateTime format; getStartMissionTime must parse with the same specifier that
	/// startMission writes.
	/// </summary>
	private const string FMT = "O";

	private static bool[] temp;

	public static int SecondsForEachDay=86400;
	/// <summary>
	/// Reloaded from the Cash pref after every cash write through SetIntegerGameKeyValue or
	/// SetVariableIntegerGameKeyValue.
	/// </summary>
	private static int currentCash;

	private static string[] playerKeys;


	/// <summary>
	/// Holds 0 until defaults have been written once, then 1.
	/// </summary>
	private static string defaultValueKey = "default";




	void Awake(){
		if (!instance) {
			// The string lookup returns this object's own GameConfiguration component.
			instance = (GetComponent("GameConfiguration")) as GameConfiguration;
			DontDestroyOnLoad(gameObject);
		} else {
			if (instance != (GetComponent("GameConfiguration")) as GameConfiguration) {
				// Destroy takes effect later in the frame, so the default checks below still run
				// on a duplicate.
				Destroy (gameObject);
			}
		}

		CheckForDefaultValues();
		// This overwrites any stored selected level with 1 on every Awake.
		SetIntegerGameKeyValue (selectedLevelKey, 1);
	}



	void Start(){

	}

	void CheckForDefaultValues(){
        // GetInt returns 0 for a missing key, so only the first run, or a run after prefs are
        // cleared, assigns defaults.
        if (GetIntegerGameKeyValue(defaultValueKey).Equals(0))
        {

            SetIntegerGameKeyValue(defaultValueKey, 1);
            AssignDefaultValues();
        }
	 
	}

	void AssignDefaultValues ()
	{
		
		SetIntegerGameKeyValue(selectedWeapon,0);
		SetIntegerGameKeyValue(gameMusicKey,0);
		SetIntegerGameKeyValue(gameSoundKey,0);
		// The starting cash is written only once, together with the other defaults.
		SetIntegerGameKeyValue(gameCashKey, 88888888);
        SetStringGameKeyValue(selectedLastWeaponTypeKey, "SideArms");
    }
	
	

	

	public static float GetFloatGameKeyValue(string keyName){
		
		return PlayerPrefs.GetFloat(keyName,0f);

	}
	/// <summary>
	/// Unlike the integer setter, the float and string setters do not call PlayerPrefs.Save, so
	/// their values reach disk on Unity's next save.
	/// </summary>
	public static void SetFloatGameKeyValue(string keyName,float value){
		
		PlayerPrefs.SetFloat(keyName,value);
		
	}

	

	//Getting String regarding the particular key
	public static string GetStringGameKeyValue(string keyName){
		
		// A missing key comes back as the literal text "null", which getStartMissionTime tests for
		// and resetGame writes back.
		return PlayerPrefs.GetString(keyName,"null");
		
	}
	public static void	SetStringGameKeyValue(string keyName,string value){

		PlayerPrefs.SetString(keyName,value);

	}

	//Getting value of particular key in Integer Format
	
	public static int GetIntegerGameKeyValue(string keyname){
		
		return PlayerPrefs.GetInt(keyname,0);

	}

	//Setting the value of particular key in Integer Format
	public static void SetIntegerGameKeyValue(string keyName,int value){
		PlayerPrefs.SetInt (keyName, value);
		// Saving on every integer write persists the value immediately, at the cost of disk I/O
		// per call.
		PlayerPrefs.Save ();
        print("this is the Key that sets: " + keyName + " this is the value: " + value);
        // Cash writes also refresh the cached currentCash.
        if (keyName.Equals(gameCashKey)) {
			
			SpendCurrency ();
		}

	}

	public static int currentMission(){
		return GetIntegerGameKeyValue (SelectedLevel);
	}

	static void SetcurrentMission(int i){
		SetIntegerGameKeyValue (SelectedLevel, i);
	}

	public static void startMission(){
		// This also clears the waiting state, so a mission cannot count as playing and waiting at
		// once through this path.
		SetStringGameKeyValue (missionStartKey, System.DateTime.Now.ToString(FMT));
		SetIntegerGameKeyValue (missionTimeSetKey, 1);
		SetIntegerGameKeyValue (currentWaitingMissionKey, -1);
		SetIntegerGameKeyValue (isWaitingForNewMision, 0);
	}

	public static System.DateTime getStartMissionTime(){
		// With no stored start, now is stamped instead, so CalculateTimeDifference returns about 0
		// the first time.
		if (GetStringGameKeyValue (missionStartKey) == "null") {
			SetStringGameKeyValue (missionStartKey, System.DateTime.Now.ToString(FMT));
		}
		// ParseExact with InvariantCulture matches the "O" output, so the result does not depend
		// on device locale.
		return System.DateTime.ParseExact (GetStringGameKeyValue (missionStartKey),FMT, System.Globalization.CultureInfo.InvariantCulture);
	}

	public static bool timeAlreadySet(){
		if (GetIntegerGameKeyValue (missionTimeSetKey) == 0) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Also stores the mission index as the current mission, then stamps the start time through
	/// startMission.
	/// </summary>
	public static void PlayingMission(int i){
		SetIntegerGameKeyValue (currentPlayingMissionKey, i);
		SetIntegerGameKeyValue (isPlayingMission, 1);
		SetcurrentMission (i);
		startMission ();
	}

	/// <summary>
	/// i is assigned even when the method returns false, so callers get the stored index, which is
	/// -1 after StartWaitingForNewMission.
	/// </summary>
	public static bool isPlayingMision(out int i){
		i = GetIntegerGameKeyValue (currentPlayingMissionKey);
		if (GetIntegerGameKeyValue (isPlayingMission) == 0) {
			return false;
		} else {
			return true;
		}
	}

	public static void StartWaitingForNewMission(int i){
		// Only the first call while not waiting takes effect: a call with 3 and then with 5 leaves
		// mission 3 waiting.
		if (GetIntegerGameKeyValue (isWaitingForNewMision) == 0) {
			SetIntegerGameKeyValue (currentWaitingMissionKey, i);
			SetIntegerGameKeyValue (isWaitingForNewMision, 1);
			SetIntegerGameKeyValue (currentPlayingMissionKey, -1);
			SetIntegerGameKeyValue (isPlayingMission, 0);
		}
	}

	public static bool isWaitingforMission(out int i){
		i = GetIntegerGameKeyValue (currentWaitingMissionKey);
		if (GetIntegerGameKeyValue (isWaitingForNewMision) == 0) {
			return false;
		} else {
			return true;
		}
	}

	public static bool isWaitingforMission(){
		if (GetIntegerGameKeyValue (isWaitingForNewMision) == 0) {
			return false;
		} else {
			return true;
		}
	}

	public static int CalculateTimeDifference(){
		System.TimeSpan difference = System.DateTime.Now.Subtract (getStartMissionTime());
		// The cast truncates, so 90.7 seconds returns 90.
		return (int)difference.TotalSeconds;
	}

	public static void resetGame(){
		SetIntegerGameKeyValue (isWaitingForNewMision, 0);
		SetIntegerGameKeyValue (currentWaitingMissionKey, 0);
		SetIntegerGameKeyValue (currentPlayingMissionKey, -1);
		SetIntegerGameKeyValue (isPlayingMission, 0);
		SetIntegerGameKeyValue (missionTimeSetKey, 0);
		// Writing "null" makes the next getStartMissionTime restamp the current time.
		SetStringGameKeyValue (missionStartKey, "null");
		SetIntegerGameKeyValue ("Foundation", 0);
		SetIntegerGameKeyValue ("Wall", 0);
		SetIntegerGameKeyValue ("Roof", 0);
		SetIntegerGameKeyValue ("Door", 0);
		SetIntegerGameKeyValue ("Hut", 0);
		SetIntegerGameKeyValue ("Fire", 0);
		SetIntegerGameKeyValue ("BowString", 0);
		SetIntegerGameKeyValue ("BowWood", 0);
		SetIntegerGameKeyValue ("Net", 0);
		SetcurrentMission (0);
	}
	public static void SetVariableIntegerGameKeyValue(string keyName,int value){
		// Adds value to the stored number, and a result at or below zero is set to 0: 10 plus -15
		// gives -5, which becomes 0 and is saved.
		PlayerPrefs.SetInt (keyName, GetIntegerGameKeyValue(keyName)+value);
		if(GetIntegerGameKeyValue(keyName)<=0){
			SetIntegerGameKeyValue(keyName,0);
		}
		if (keyName.Equals (gameCashKey)) {

			SpendCurrency ();
		}
	}

	//to set Active false and true from anywhere
	public static void SetGameObjectStatus(GameObject obj,bool val){
		obj.SetActive(val);
	}

	public static void PlayButtonSound()
	{
		// A stored 0, the default, means sound on; this requires an object tagged ButtonClick that
		// has an AudioSource.
		if (GetIntegerGameKeyValue (gameSoundKey).Equals (0)) {
			GameObject.FindGameObjectWithTag ("ButtonClick").GetComponent<AudioSource> ().Play ();
		} 
	}

	/// <summary>
	/// Only copies the stored cash into currentCash; it does not change the stored amount.
	/// </summary>
	static void SpendCurrency ()
	{
        currentCash = GetIntegerGameKeyValue(gameCashKey);
    }
}
