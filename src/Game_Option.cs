/*
 * Runs the options panel: on Start it fills the player name, builds every toggle's look from
 * PlayerPrefs, picks the link URLs, submits four leaderboard scores and, once the player's level
 * allows, runs two timers that trigger automatic egg building and merging. Each button handler
 * changes one PlayerPrefs key, redraws the panel through SetUI_Option and plays a click; cloud
 * save and load handlers drive the lobby's State_All and SetUI, and a finished load replaces the
 * game data and reloads the GamePlay scene.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Game_Option : MonoBehaviour {

	/// <summary>
	/// Static handle assigned in Awake; the last instance to run Awake wins.
	/// </summary>
	public static Game_Option instance;
	
	private string URL_RATE;
	private string URL_FACEBOOK;
	private string URL_NAVER;
	private string URL_MOREGAMES;
	
	public UILabel Label_UserName,Label_UserId;
	public UILabel Label_Version;
	
	public UISprite Sprite_OnOff_NormalMM_Attack;
	public UISprite Sprite_OnOff_GoldEf;
	public UISprite Sprite_OnOff_TamingFast;
	public UISprite Sprite_OnOff_Bone;
	public UISprite[] Sprite_Fps;
	public UISprite Sprite_OnOff_DamageText;
	public UISprite Sprite_OnOff_Effect2d;
	public UILabel Label_Banner;
	public UISprite Sprite_Banner;
	public UISprite Sprite_Trainer_Text;
	public UISprite Sprite_OnOff_Weather;
	
	public UISprite Sprite_OnOff_Bgm,Sprite_OnOff_EffectSound;
	
	public GameObject[] Language_Selected;
	
	public UISprite Sprite_AutoSkill;
	public UILabel Label_AutoSkill;

	public GameObject Auto_Hatch_OFF;
	public GameObject Auto_Merge_OFF;

	public UISprite Sprite_Bar_Auto_Hatch;
	public UISprite Sprite_Bar_Auto_Merge;

	/// <summary>
	/// Interval defaults in seconds; SetAuto_Make overwrites both from DataBaseScript in Start, and
	/// the progress bars divide by them.
	/// </summary>
	private float Max_Auto_Hatch = 60f;    // 시간
	private float Max_Auto_Merge = 60f;    // 시간

	/// <summary>
	/// Elapsed seconds toward the next auto cycle; reset to zero after each trigger.
	/// </summary>
	private float Stream_Auto_Hatch = 0;
	private float Stream_Auto_Merge = 0;

    private bool Can_Auto_Make;

    public GameObject BTNS_Auto_Make;

    public GameObject OB_WEATHER;
	
	private void Awake() {
		
		instance = this;
		// Calls SetFrame, the same call Btn_Fps makes after storing a new fps index.
		FrameManager.instance.SetFrame();
		
		}

	
	private void Start () {

        // Runs before SetUI_Option so an empty stored name is filled first and the name label
        // shows it.
        Check_UserId();
		SetUI_Option();
		
		DownURL();
		
		Ranking_Send();

        Check_Can_Auto_Make();

        // Until this runs, both intervals stay at their 60-second defaults.
        SetAuto_Make();
		
		}

    public void SetAuto_Make()
    {
        Max_Auto_Hatch = DataBaseScript.instance.Time_Auto_Build_Egg();
        Max_Auto_Merge = DataBaseScript.instance.Time_Auto_Merge();
    }

    public void Check_Can_Auto_Make()
    {
        // Gates the feature: at or above LV_AUTO_MAKE the buttons appear and Update advances the
        // timers; below it the buttons are hidden and the timers stand still.
        if (Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_AUTO_MAKE)
        {
            Can_Auto_Make = true;
            BTNS_Auto_Make.SetActive(true);
        }
        else
        {
            Can_Auto_Make = false;
            BTNS_Auto_Make.SetActive(false);
        }

    }

	private void Update () {

        if (Can_Auto_Make == true) SetBar_Auto_Make_Stream();

		}

	private void SetBar_Auto_Make_Stream () {

		// A pref of 0 means running: only then does a timer advance, matching SetUI_Option, which
		// hides the OFF overlay for 0. A paused timer keeps its progress.
		if ( PlayerPrefs.GetInt("auto_hatch") == 0 ) Stream_Auto_Hatch += Time.deltaTime;
		if ( PlayerPrefs.GetInt("auto_merge") == 0 ) Stream_Auto_Merge += Time.deltaTime;

		// Fill is elapsed over interval, e.g. 15 of 30 seconds gives 0.5.
		Sprite_Bar_Auto_Hatch.fillAmount = Stream_Auto_Hatch / Max_Auto_Hatch;
		Sprite_Bar_Auto_Merge.fillAmount = Stream_Auto_Merge / Max_Auto_Merge;

		// When a timer reaches its interval the lobby runs one auto build (or merge below) and the
		// timer restarts from zero, dropping any overshoot.
		if ( Stream_Auto_Hatch >= Max_Auto_Hatch ) {

			GameScript_Lobby_RENVATEC.instance.toauto_make();
			Stream_Auto_Hatch = 0f;

			}

		if ( Stream_Auto_Merge >= Max_Auto_Merge ) {

			GameScript_Lobby_RENVATEC.instance.toauto_mix();
			Stream_Auto_Merge = 0f;

			}

		}
	
	private void Check_UserId () {
		
		// Only an exactly empty name is replaced, with the result of CheckGPC.
		if (Singleton<DataManager>.Instance.gameData.UserName == string.Empty ) {
			
			Singleton<DataManager>.Instance.gameData.UserName = CheckGPC();
			
			}
			
		}
	
	/// <summary>
	/// Returns the local Play Games player name when signed in, else PLAYER.
	/// </summary>
	public string CheckGPC() {

		string getname_ = "PLAYER";

		if( PlayGameServices.isSignedIn() ) {

			GPGPlayerInfo info = PlayGameServices.getLocalPlayerInfo();
			getname_ = info.name;

			}

        return getname_;
		
		}
	
	private void Ranking_Send() {

        double userPower = DataBaseScript.instance.Check_Now_Team_Power();
        int userLv = Singleton<DataManager>.Instance.gameData.playerLevel;
		int userStage = 0;
		userStage = Singleton<DataManager>.Instance.gameData.Max_Stage;
		
		// Submits to boards 0, 1, 2 and 7 in turn: team power cast from double to int, which drops
		// any fraction, then player level, highest stage and trainer honor.
		SocialManager.instance.RankEnd(0 , (int) userPower);
		SocialManager.instance.RankEnd(1 , userLv);
		SocialManager.instance.RankEnd(2 , userStage);
        SocialManager.instance.RankEnd(7, DataBaseScript.instance.Get_Trainer_Honor());
		
		}
	
	/// <summary>
	/// URL_NAVER starts as the Facebook link and becomes the Naver link only when Language is 1, so
	/// tocommunity opens the Facebook link for every other language.
	/// </summary>
	private void DownURL() {
		
		URL_RATE = Global_GameData.instance.URL_REVIEW;
		URL_FACEBOOK = Global_GameData.instance.URL_FACEBOOK;
		URL_NAVER = Global_GameData.instance.URL_FACEBOOK;
		
		if (PlayerPrefs.GetInt("Language") == 1) {
			
			URL_NAVER = Global_GameData.instance.URL_NAVER;
			
			}
		
		URL_MOREGAMES = Global_GameData.instance.URL_MOREGAMES;
		
		}
	
	private void SetUI_Option () {
		
		// The name label shows UserName; the ID label shows playerName.
		Label_UserName.text = "" + Singleton<DataManager>.Instance.gameData.UserName;
		Label_UserId.text = "" + Singleton<DataManager>.Instance.gameData.playerName;
		
		Label_Version.text = "" + PlayerPrefs.GetString("VERSION");
		
		// For most keys 0 means ON; option_fast is the reverse, showing ON only for a nonzero
		// value, and AUTOSKILL turns green only when nonzero.
		if ( PlayerPrefs.GetInt("normalattack") == 0 ) {
			Sprite_OnOff_NormalMM_Attack.spriteName = "BTN_ON";
			} else {
			Sprite_OnOff_NormalMM_Attack.spriteName = "BTN_OFF";
			}

        if (PlayerPrefs.GetInt("goldef") == 0)
        {
            Sprite_OnOff_GoldEf.spriteName = "BTN_ON";
        }
        else
        {
            Sprite_OnOff_GoldEf.spriteName = "BTN_OFF";
        }
		
		if ( PlayerPrefs.GetInt("option_fast") == 0 ) {
			Sprite_OnOff_TamingFast.spriteName = "BTN_OFF";
			} else {
			Sprite_OnOff_TamingFast.spriteName = "BTN_ON";
			}
		
		if ( PlayerPrefs.GetInt("option_bone") == 0 ) {
			Sprite_OnOff_Bone.spriteName = "BTN_ON";
			} else {
			Sprite_OnOff_Bone.spriteName = "BTN_OFF";
			}
		
		if ( PlayerPrefs.GetInt("option_weather") == 0 ) {
			Sprite_OnOff_Weather.spriteName = "BTN_ON";
			OB_WEATHER.SetActive(true);
			} else {
			Sprite_OnOff_Weather.spriteName = "BTN_OFF";
			OB_WEATHER.SetActive(false);
			}
		
		// Every fps button is reset to white before the stored index is painted green; the stored
		// fps value must be a valid index into Sprite_Fps or the lookup throws.
		for(int i = 0 ; i < Sprite_Fps.Length ; ++i ) {
			
			Sprite_Fps[i].color = Color.white;
			
			}
		
		Sprite_Fps[PlayerPrefs.GetInt("fps")].color = Color.green;
		
		if ( PlayerPrefs.GetInt("Trainer_Text") == 0 ) {
			Sprite_Trainer_Text.spriteName = "BTN_ON";
			} else {
			Sprite_Trainer_Text.spriteName = "BTN_OFF";
			}
		
		if ( PlayerPrefs.GetInt("texton1") == 0 ) {
			Sprite_OnOff_DamageText.spriteName = "BTN_ON";
			} else {
			Sprite_OnOff_DamageText.spriteName = "BTN_OFF";
			}
		
		if ( PlayerPrefs.GetInt("ADS_BANNER") == 0 ) {
			Sprite_Banner.spriteName = "BTN_ON";
			} else {
			Sprite_Banner.spriteName = "BTN_OFF";
			}
		
		if ( PlayerPrefs.GetInt("effect2d_on") == 0 ) {
			Sprite_OnOff_Effect2d.spriteName = "BTN_ON";
			} else {
			Sprite_OnOff_Effect2d.spriteName = "BTN_OFF";
			}

        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            Sprite_OnOff_Bgm.spriteName = "BTN_ON";
        }
        else
        {
            Sprite_OnOff_Bgm.spriteName = "BTN_OFF";
        }

        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            Sprite_OnOff_EffectSound.spriteName = "BTN_ON";
        }
        else
        {
            Sprite_OnOff_EffectSound.spriteName = "BTN_OFF";
        }

        // Same pattern for languages: hide every marker, then show the one at the stored Language
        // index, which must be in range.
        for (int i = 0; i < Language_Selected.Length; ++i)
        {

           Language_Selected[i].SetActive(false);

        }

		Language_Selected[PlayerPrefs.GetInt("Language")].SetActive(true);
		
		if ( PlayerPrefs.GetInt("AUTOSKILL") == 0 ) {
			Sprite_AutoSkill.color = Color.gray;
			Label_AutoSkill.color = Color.gray;
			} else {
			Sprite_AutoSkill.color = Color.green;
			Label_AutoSkill.color = Color.green;
			}

		// The OFF overlays show for a nonzero value, the same value that pauses the timer in
		// SetBar_Auto_Make_Stream.
		if ( PlayerPrefs.GetInt("auto_hatch") == 0 ) {
			Auto_Hatch_OFF.SetActive(false);
			} else {
			Auto_Hatch_OFF.SetActive(true);
			}

		if ( PlayerPrefs.GetInt("auto_merge") == 0 ) {
			Auto_Merge_OFF.SetActive(false);
			} else {
			Auto_Merge_OFF.SetActive(true);
			}

		}
	
	/// <summary>
	/// Stores the chosen language and reloads the GamePlay scene, so the whole scene is rebuilt
	/// with the new Language value rather than relabeled in place.
	/// </summary>
	void BTN_LANGUAGE ( int i ) {
		
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		PlayerPrefs.SetInt("Language", i);
		Application.LoadLevel("GamePlay");
		
		}

	void tofacebook () {
		
		EffectManager_Click.instance.AudioPlay_Click(0);
		Application.OpenURL(URL_FACEBOOK);

		}
	
	void toreview () {

		EffectManager_Click.instance.AudioPlay_Click(0);
		Application.OpenURL(URL_RATE);

		}
	
	void tocommunity () {

		EffectManager_Click.instance.AudioPlay_Click(0);
		Application.OpenURL(URL_NAVER);

		}

	/// <summary>
	/// Each on/off handler below follows one pattern: 0 becomes 1 and any other value becomes 0,
	/// then SetUI_Option redraws the whole panel and the click sound plays.
	/// </summary>
	void Btn_AutoHatch () {
		
		if ( PlayerPrefs.GetInt("auto_hatch") == 0 ) {
			PlayerPrefs.SetInt("auto_hatch", 1);
			} else {
			PlayerPrefs.SetInt("auto_hatch", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_AutoMerge () {
		
		if ( PlayerPrefs.GetInt("auto_merge") == 0 ) {
			PlayerPrefs.SetInt("auto_merge", 1);
			} else {
			PlayerPrefs.SetInt("auto_merge", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_TT () {
		
		if ( PlayerPrefs.GetInt("Trainer_Text") == 0 ) {
			PlayerPrefs.SetInt("Trainer_Text", 1);
			} else {
			PlayerPrefs.SetInt("Trainer_Text", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_DT () {
		
		if ( PlayerPrefs.GetInt("texton1") == 0 ) {
			PlayerPrefs.SetInt("texton1", 1);
			} else {
			PlayerPrefs.SetInt("texton1", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_Weather () {
		
		if ( PlayerPrefs.GetInt("option_weather") == 0 ) {
			PlayerPrefs.SetInt("option_weather", 1);
			} else {
			PlayerPrefs.SetInt("option_weather", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_Bone () {
		
		if ( PlayerPrefs.GetInt("option_bone") == 0 ) {
			PlayerPrefs.SetInt("option_bone", 1);
			} else {
			PlayerPrefs.SetInt("option_bone", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

    void Btn_BGM()
    {

        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            PlayerPrefs.SetInt("bgmoff", 1);
        }
        else
        {
            PlayerPrefs.SetInt("bgmoff", 0);
        }

        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
        // Runs after the pref write, so BGM_MANAGER is called only once bgmoff holds its new
        // value.
        BGM_MANAGER.instance.SetBgm(1);

    }

    void Btn_EFFECTSOUND()
    {

        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            PlayerPrefs.SetInt("effectoff", 1);
        }
        else
        {
            PlayerPrefs.SetInt("effectoff", 0);
        }

        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);

    }

	void toadsbanner () {
		
		if ( PlayerPrefs.GetInt("ADS_BANNER") == 0 ) {
			PlayerPrefs.SetInt("ADS_BANNER", 1);
			} else {
			PlayerPrefs.SetInt("ADS_BANNER", 0);
			}
		
		SetUI_Option();
		
		// BannerMake runs after ADS_BANNER has its new value.
		FullAD_Ingame.instance.BannerMake();
		
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	/// <summary>
	/// Stores the fps index, redraws the highlight, then calls SetFrame, the same call Awake makes.
	/// </summary>
	void Btn_Fps ( int numb_ ) {
		
		PlayerPrefs.SetInt("fps", numb_);
		SetUI_Option();
		FrameManager.instance.SetFrame();
		
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_Notattack () {
		
		if ( PlayerPrefs.GetInt("normalattack") == 0 ) {
			PlayerPrefs.SetInt("normalattack", 1);
			} else {
			PlayerPrefs.SetInt("normalattack", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void Btn_Effect2d () {
		
		if ( PlayerPrefs.GetInt("effect2d_on") == 0 ) {
			PlayerPrefs.SetInt("effect2d_on", 1);
			} else {
			PlayerPrefs.SetInt("effect2d_on", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}
	
	void Btn_TamingFast () {
	
		if ( PlayerPrefs.GetInt("option_fast") == 0 ) {
			PlayerPrefs.SetInt("option_fast", 1);
			} else {
			PlayerPrefs.SetInt("option_fast", 0);
			}
	
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}
	
	void Btn_GoldEf () {
	
		if ( PlayerPrefs.GetInt("goldef") == 0 ) {
			PlayerPrefs.SetInt("goldef", 1);
			} else {
			PlayerPrefs.SetInt("goldef", 0);
			}
	
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void BTN_SK_AUTO () {

		if ( PlayerPrefs.GetInt("AUTOSKILL") == 0 ) {
			PlayerPrefs.SetInt("AUTOSKILL", 1);
			} else {
			PlayerPrefs.SetInt("AUTOSKILL", 0);
			}
		
		SetUI_Option();
		EffectManager_Click.instance.AudioPlay_Click(0);
		
		}

	void toachieve() {
		
		// When not signed in this only starts authentication; nothing in this method opens the
		// achievements screen afterward. toleader works the same way.
		if( PlayGameServices.isSignedIn() ) {
			
			PlayGameServices.showAchievements();
			
			} else {
			
			PlayGameServices.authenticate();
			
			}
		
		EffectManager.instance.AudioPlay(0);
		
		}
	
	void toleader() {
		
		if( PlayGameServices.isSignedIn() ) {
			
			PlayGameServices.showLeaderboards();
			
			} else {
			
			PlayGameServices.authenticate();
			
			}
		
		EffectManager.instance.AudioPlay(0);
		
		}

	void tomoregames () {
		
		Application.OpenURL(URL_MOREGAMES);

		}
	
	/// <summary>
	/// Saves player data through the lobby before quitting.
	/// </summary>
	void toexit () {
		
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
		
		Application.Quit();

		}
	
	/// <summary>
	/// Sets the lobby's State_All to 0 and redraws it, as tox, saveend, loadend and loadend_error
	/// also do.
	/// </summary>
	void tox_exit () {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		}
	
	/// <summary>
	/// Deletes all saved data through DeleteAllData_Debug and quits without saving.
	/// </summary>
	void toreset () {
		
		Singleton<DataManager>.Instance.DeleteAllData_Debug();
		
		Application.Quit();
		
		}
	
	/// <summary>
	/// Adds 10000 gold and 10000 gems, saves, then reloads GamePlay so the scene starts from the
	/// saved values.
	/// </summary>
	void totest () {
		
		Singleton<DataManager>.Instance.gameData.Gold += 10000;
		Singleton<DataManager>.Instance.gameData.Gem += 10000;
        Singleton<DataManager>.Instance.SaveData();
		
		Application.LoadLevel("GamePlay");
		
		}
	
	/// <summary>
	/// to_s_save and to_s_load only switch the lobby to State_All 4 and 5 respectively.
	/// </summary>
	void to_s_save () {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 4;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
		
		}
	
	void to_s_load () {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 5;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
		
		}
	
	/// <summary>
	/// Signed in: uploads via SaveData_Cloud and moves the lobby to State_All 3, which toload also
	/// uses; otherwise it only starts authentication.
	/// </summary>
	void tosave () {
		
		if( PlayGameServices.isSignedIn() ) {
			
			Singleton<DataManager>.Instance.SaveData_Cloud();
			
			GameScript_Lobby_RENVATEC.instance.State_All = 3;
			GameScript_Lobby_RENVATEC.instance.SetUI();
			
			EffectManager.instance.AudioPlay(0);
			
			} else {
			
			PlayGameServices.authenticate();

			}
		
		}
	
	void toload () {
		
		if( PlayGameServices.isSignedIn() ) {
			
			// Requests the USERDATA_GSO snapshot; this method applies no data itself. loadend
			// applies a string payload, and loadend_error reports hasDataAvailable and resets the
			// lobby.
			PlayGameServices.loadSnapshot("USERDATA_GSO");
			
			GameScript_Lobby_RENVATEC.instance.State_All = 3;
			GameScript_Lobby_RENVATEC.instance.SetUI();
			
			EffectManager.instance.AudioPlay(0);
			
			} else {
			
			PlayGameServices.authenticate();
			
			}
		
		}
	
	void to_check_data () {
		
		PlayGameServices.showSnapshotList(1, "Saved Game", false, false);
		
		}
	
	void loadend_error () {
		
		EffectManager.instance.SystemMessage("hasDataAvailable" , 2);
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		}

	void tox () {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		EffectManager.instance.AudioPlay(0);
		
		}
	
	void saveend () {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		EffectManager.instance.SystemMessage("Data Save(Complete)" , 4);
		
		}
	
	/// <summary>
	/// Redraws the lobby at State_All 0, shows the completion message, replaces game data from the
	/// cloud string, then reloads the scene through LoadWaitScene.
	/// </summary>
	void loadend (string getdata_) {
		
		GameScript_Lobby_RENVATEC.instance.State_All = 0;
		GameScript_Lobby_RENVATEC.instance.SetUI();
		
		EffectManager.instance.SystemMessage("Data Load(Complete)" , 1);
		
		Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);

        // Started by name, so renaming LoadWaitScene stops this from working without any compile
        // error.
        StartCoroutine("LoadWaitScene");
		
		}

    IEnumerator LoadWaitScene()
    {
        // Waits 0.1 seconds after LoadData_Cloud before reloading GamePlay.
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel("GamePlay");
    }
	
	}
