/*
 * Picks one texture per UI label for the saved language and publishes them through the static
 * finalButtonTextures array. These textures are kept on a single object that survives scene loads.
 * Awake reads the "mylanguage" preference, copies the matching entry of each of the 45
 * per-language arrays into slots 0 to 44, and then nulls the per-language arrays. The statics
 * currentLanguage and targetLanguage are shared with other scripts. When targetLanguage is
 * changed, Update saves it, destroys this object and sets Menu_My.navigate so the "Menu" scene
 * loads, where a Language object woken afterwards rebuilds the textures.
 */
using UnityEngine;

public class Language : MonoBehaviour {
	public static int currentLanguage;
	/// <summary>
	/// Set from outside to request a switch; any value that differs from currentLanguage triggers
	/// the save and reload in Update.
	/// </summary>
	public static int targetLanguage;
	/// <summary>
	/// A static flag that outlives scene loads, so only the first instance keeps running. It is
	/// cleared in Update before a reload.
	/// </summary>
	public static bool isCreated;
	
	/// <summary>
	/// Each per-language array is indexed by language number, 0 to 7 as mapped in Menu. Each must
	/// hold at least eight entries, because the clearing loop in Awake touches indexes 0 to 7.
	/// </summary>
	public Texture2D[] _00_Language;
	public Texture2D[] _01_Play;
	public Texture2D[] _02_Options;
	public Texture2D[] _03_Highscore;
	public Texture2D[] _04_Tilt;
	public Texture2D[] _05_Auto;
	public Texture2D[] _06_Manual;
	public Texture2D[] _07_Touch;
	public Texture2D[] _08_Back;
	public Texture2D[] _09_Menu;
	public Texture2D[] _10_Paint;
	public Texture2D[] _11_Tyres;
	public Texture2D[] _12_Upgrade;
	public Texture2D[] _13_Speed;
	public Texture2D[] _14_Handling;
	public Texture2D[] _15_Braking;
	public Texture2D[] _16_Buy;
	public Texture2D[] _17_Cancel;
	public Texture2D[] _18_Getcoins;
	public Texture2D[] _19_Mainmenu;
	public Texture2D[] _20_Garage;
	public Texture2D[] _21_Playagain;
	public Texture2D[] _22_Restart;
	public Texture2D[] _23_Resume;
	public Texture2D[] _24_On;
	public Texture2D[] _25_Off;
	public Texture2D[] _26_PlayNext;
	public Texture2D[] _27_Ok;
	public Texture2D[] _28_LabelsBg;
	public Texture2D[] _29_YourScore;
	public Texture2D[] _30_TotalDistance;
	public Texture2D[] _31_KeepAbove100;
	public Texture2D[] _32_CloseOvertakes;
	public Texture2D[] _33_TotalCash;
	public Texture2D[] _34_UnlockCar;
	public Texture2D[] _35_UnlockPaint;
	public Texture2D[] _36_UnlockTyre;
	public Texture2D[] _37_UnlockSpeed;
	public Texture2D[] _38_UnlockHandle;
	public Texture2D[] _39_UnlockBraking;
	public Texture2D[] _40_UnlockTheme;
	public Texture2D[] _41_UnlockCash;
	public Texture2D[] _42_UpgradeBars;
	public Texture2D[] _43_OptionScreen;
	public Texture2D[] _44_BestScore;
	
	/// <summary>
	/// Set to 44 in Awake. The output array gets buttonsCount + 5 = 49 slots, but only slots 0 to
	/// 44 are filled; slots 45 to 48 stay null.
	/// </summary>
	public static int buttonsCount;
	private int languagesCount;
	private int selectedLanguage;
	public static Texture2D[] finalButtonTextures;
	
	
	public void Awake () {
		DontDestroyOnLoad (transform.gameObject);
		buttonsCount = 44;
		// Defaults to 0 when no preference is stored. The value must be a valid index into every
		// array below.
		selectedLanguage = PlayerPrefs.GetInt("mylanguage", 0);
		currentLanguage =	selectedLanguage;
		targetLanguage = selectedLanguage;
		// The statics are written before this check. So a duplicate woken by a later scene load
		// still resets currentLanguage and targetLanguage to the saved value before it is
		// destroyed.
		if (isCreated == true) Destroy (transform.gameObject);
		else {
		isCreated = true;
		finalButtonTextures = new Texture2D [buttonsCount+5];
		finalButtonTextures[0] = _00_Language[selectedLanguage];
		finalButtonTextures[1] = _01_Play[selectedLanguage];
		finalButtonTextures[2] = _02_Options[selectedLanguage];
		finalButtonTextures[3] = _03_Highscore[selectedLanguage];
		finalButtonTextures[4] = _04_Tilt[selectedLanguage];
		finalButtonTextures[5] = _05_Auto[selectedLanguage];
		finalButtonTextures[6] = _06_Manual[selectedLanguage];
		finalButtonTextures[7] = _07_Touch[selectedLanguage];
		finalButtonTextures[8] = _08_Back[selectedLanguage];
		finalButtonTextures[9] = _09_Menu[selectedLanguage];
		finalButtonTextures[10] = _10_Paint[selectedLanguage];
		finalButtonTextures[11] = _11_Tyres[selectedLanguage];
		finalButtonTextures[12] = _12_Upgrade[selectedLanguage];
		finalButtonTextures[13] = _13_Speed[selectedLanguage];
		finalButtonTextures[14] = _14_Handling[selectedLanguage];
		finalButtonTextures[15] = _15_Braking[selectedLanguage];
		finalButtonTextures[16] = _16_Buy[selectedLanguage];
		finalButtonTextures[17] = _17_Cancel[selectedLanguage];
		finalButtonTextures[18] = _18_Getcoins[selectedLanguage];
		finalButtonTextures[19] = _19_Mainmenu[selectedLanguage];
		finalButtonTextures[20] = _20_Garage[selectedLanguage];
		finalButtonTextures[21] = _21_Playagain[selectedLanguage];
		finalButtonTextures[22] = _22_Restart[selectedLanguage];
		finalButtonTextures[23] = _23_Resume[selectedLanguage];
		finalButtonTextures[24] = _24_On[selectedLanguage];
		finalButtonTextures[25] = _25_Off[selectedLanguage];
		finalButtonTextures[26] = _26_PlayNext[selectedLanguage];
		finalButtonTextures[27] = _27_Ok[selectedLanguage];
		finalButtonTextures[28] = _28_LabelsBg[selectedLanguage];
		finalButtonTextures[29] = _29_YourScore[selectedLanguage];
		finalButtonTextures[30] = _30_TotalDistance[selectedLanguage];
		finalButtonTextures[31] = _31_KeepAbove100[selectedLanguage];
		finalButtonTextures[32] = _32_CloseOvertakes[selectedLanguage];
		finalButtonTextures[33] = _33_TotalCash[selectedLanguage];
		finalButtonTextures[34] = _34_UnlockCar[selectedLanguage];
		finalButtonTextures[35] = _35_UnlockPaint[selectedLanguage];
		finalButtonTextures[36] = _36_UnlockTyre[selectedLanguage];
		finalButtonTextures[37] = _37_UnlockSpeed[selectedLanguage];
		finalButtonTextures[38] = _38_UnlockHandle[selectedLanguage];
		finalButtonTextures[39] = _39_UnlockBraking[selectedLanguage];
		finalButtonTextures[40] = _40_UnlockTheme[selectedLanguage];
		finalButtonTextures[41] = _41_UnlockCash[selectedLanguage];
		finalButtonTextures[42] = _42_UpgradeBars[selectedLanguage];
		finalButtonTextures[43] = _43_OptionScreen[selectedLanguage];
		finalButtonTextures[44] = _44_BestScore[selectedLanguage];
		// Clears every language's entry, including the one just copied, so these serialized arrays
		// no longer reference the textures. The chosen textures stay reachable through
		// finalButtonTextures.
		for (int a = 0; a<= 7; a++) {
		_00_Language[a] = null;
		_01_Play[a] = null;
		_02_Options[a] = null;
		_03_Highscore[a] = null;
		_04_Tilt[a] = null;
		_05_Auto[a] = null;
		_06_Manual[a] = null;
		_07_Touch[a] = null;
		_08_Back[a] = null;
		_09_Menu[a] = null;
		_10_Paint[a] = null;
		_11_Tyres[a] = null;
		_12_Upgrade[a] = null;
		_13_Speed[a] = null;
		_14_Handling[a] = null;
		_15_Braking[a] = null;
		_16_Buy[a] = null;
		_17_Cancel[a] = null;
		_18_Getcoins[a] = null;
		_19_Mainmenu[a] = null;
		_20_Garage[a] = null;
		_21_Playagain[a] = null;
		_22_Restart[a] = null;
		_23_Resume[a] = null;
		_24_On[a] = null;
		_25_Off[a] = null;
		_26_PlayNext[a] = null;
		_27_Ok[a] = null;
		_28_LabelsBg[a] = null;
		_29_YourScore[a] = null;
		_30_TotalDistance[a] = null;
		_31_KeepAbove100[a] = null;
		_32_CloseOvertakes[a] = null;
		_33_TotalCash[a] = null;
		_34_UnlockCar[a] = null;
		_35_UnlockPaint[a] = null;
		_36_UnlockTyre[a] = null;
		_37_UnlockSpeed[a] = null;
		_38_UnlockHandle[a] = null;
		_39_UnlockBraking[a] = null;
		_40_UnlockTheme[a] = null;
		_41_UnlockCash[a] = null;
		_42_UpgradeBars[a] = null;
		_43_OptionScreen[a] = null;
		_44_BestScore[a] = null;
		}
		}
	}
	
	public void Start () {
	}
	
	public void Update () {
		// For example, if targetLanguage is set to 2 while currentLanguage is 0, this block runs
		// once. The saved preference becomes 2, and navigate 3 makes Menu_My load the "Menu"
		// scene.
		if (currentLanguage != targetLanguage) {
			 Destroy (transform.gameObject);
			 // Cleared so that a Language object woken after this is kept rather than destroyed as
			 // a duplicate, and rebuilds finalButtonTextures from the new preference.
			 isCreated = false;
			 PlayerPrefs.SetInt("mylanguage", targetLanguage);
			 currentLanguage=targetLanguage;
 			 Menu_My.navigate=3;
		}
	}
	
	
}
