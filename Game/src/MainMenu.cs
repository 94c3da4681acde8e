/*
 * Runs the game's front end as screens drawn each frame with Unity's immediate-mode GUI: main
 * menu, help, exit prompt, mission picker, gun picker and a sensitivity slider. Boolean flags such
 * as isMainMenu, isSelectMission, isSlecetGuns, how_to_Play and Senstivity_bar choose which screen
 * OnGUI draws. Buttons in OnGUI and the Escape handling in Update flip those flags to move between
 * screens. missionInfo and gunSelection fill shared fields (text, images, lock state) from the
 * current mission and gun indexes, so they must run whenever an index changes and before the next
 * draw. Progress, coins, owned guns, the equipped gun, the chosen mission and the sensitivity are
 * kept in PlayerPrefs under string keys.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject admob_banner;
	public Texture W31;
	public Texture titleImg;
	public Texture LoadImgBack;
	public Texture HelpImgBack;
	public Texture selectBackImg;
	public Texture selectLableImg;
	public Texture selectInfoImg;
	public GUIStyle nameStyle_reward;
	public GUIStyle nameStyle_mission;
	public GUIStyle nameStyle_info;
	public GUIStyle nameStyle_detaile;
	public Texture sureBack;
	public Texture LockImg;
	public Texture PriceImg;
	public Texture selectgunImg;
	public GUIStyle loadImg;
	public GUIStyle nameStyle;
	public GUIStyle StartBtn;
	public GUIStyle MoreBtn;
	public GUIStyle RateBtn;
	public GUIStyle SoundBtn;
	public GUIStyle HowplayBtn;
	public GUIStyle MusicBtn;
	public GUIStyle SoundBtnOff;
	public GUIStyle MusicBtnOff;
	public GUIStyle SelectBtn;
	public GUIStyle backBtn;
	public Texture animalImgNull;
	public Texture animalImg1;
	public Texture animalImg2;
	public Texture DearImg;
	public Texture BoarImg;
	public Texture BearImg;
	public Texture WolfImg;
	public Texture LionImg;
	public Texture ZebraImg;
	public GUIStyle FramebtnB;
	public GUIStyle FramebttnG;
	public GUIStyle Yesimg;
	public GUIStyle Noimg;
	public GUIStyle Helptext_how,Helptext;
	/// <summary>
	/// Mirrors PlayerPrefs "Soundoff", where 1 means muted and 0 or a missing key means sound on.
	/// </summary>
	public bool isSoundoff = false; 
	public bool isMusicoff = false;
	public bool isloading = false;
	public bool issureMsg = false;
	public bool isSelectMission = false;
	public bool isMainMenu = false;
	public bool isSlecetGuns = false;
	public Texture gunImg;
	public Texture gunLock;
	public Texture FallgunImg;
	public Texture M21gunImg;
	public Texture M24gunImg;
	public Texture Barret50gunImg;
	public Texture L96A1gunImg;
	public Texture FallgunLock;
	public Texture L96A1gunLock;
	public Texture M21gunLock;
	public Texture BarretgunLock;
	public Texture M24gunLock;
	public GUIStyle SelectGunbtn;
	public GUIStyle Selectedgunbtn;
	public GUIStyle Buybtn; 
	/// <summary>
	/// Highest unlocked mission index, read from "Misscomplete". Mission n (0-based) is open when
	/// currmission &gt;= n, so a value of 0 opens only the first mission.
	/// </summary>
	public int currmission;
	public bool Senstivity_bar;
	public GameObject MainCam;
	public GameObject SenstivityCam;
	public GUIStyle okBtn;
	public Texture selectImg;
	public FPSController fpsAim;
	public GameObject player_1;
	public Texture selectImg_back;
	public GUISkin customSkin;
	/// <summary>
	/// Every Rect in OnGUI is laid out for this 1280x800 canvas, and OnGUI scales that canvas to
	/// the real screen.
	/// </summary>
	float native_width = 1280f;
	float native_height = 800f;
	/// <summary>
	/// Starts at 3 each time the menu loads, not at the stored "senstivityValue", and stays within
	/// MinValue..MaxValue through the slider.
	/// </summary>
	float horizontalSliderValue = 3;
	public GameObject Progress_bar;
	public GameObject Progress_bar_Val;
	public GUIStyle Nextbtn;
	public GUIStyle Prebtn,Girl1btn,Boy1btn;

	float MaxValue = 8;
	float MinValue = 0.1f;
	bool how_to_Play;
	public bool FirstPage;
	public bool SecondPage;
	/// <summary>
	/// Cached copy of the PlayerPrefs "reward" coin total shown at the top right. It is read in
	/// Start and again on every purchase attempt.
	/// </summary>
	int rewardMoney;
	public bool isArcherSelect;
	public GameObject BoyArcher;
	public GameObject GirlArcher;

	public int Music;
	public int Sound;
    /// <summary>
    /// Reads saved progress and settings. Missing keys give 0: first mission only, zero coins,
    /// sound on. SendMessage to the banner object uses the default options, so Unity logs an error
    /// if nothing on it has a ShowBanner method.
    /// </summary>
    void Start()  
	{

		currmission = PlayerPrefs.GetInt ("Misscomplete");
		rewardMoney = PlayerPrefs.GetInt ("reward"); 
		isMainMenu = true;
		isSelectMission = false;
		isArcherSelect = false;
		Sound = PlayerPrefs.GetInt ("Soundoff");
		SecondPage = false;
		FirstPage = false;

		// Plays this object's AudioSource only when the saved flag is 0, which is also the value
		// for a first run.
		if (Sound == 0)
		{
			audio.Play();			
			isSoundoff = false;
		}
		else
		{
			isSoundoff = true;
		}
        admob_banner.SendMessage("ShowBanner");

	}

	void Update()  
	{  	
		// Escape backs out one screen, and the else-if order decides which flag wins if several
		// are set. While the exit prompt is open, Escape is ignored and only its Yes/No buttons
		// close it.
		if (Input.GetKeyUp(KeyCode.Escape) && !issureMsg)
		{
			if(isSelectMission)
			{
				isSelectMission=false;
				isMainMenu=true;
			}

			else if(isSlecetGuns)
			{
				isSlecetGuns = false;
				// Refreshes the mission fields before the mission screen is shown again, so they
				// match _mission_value.
				missionInfo();
				isSelectMission=true;
				isMainMenu = false;
			}
			else if(Senstivity_bar)
			{
				// Undoes the camera and progress-bar swap made by the gun screen's Select button.
				Progress_bar.SetActive (false);
				SenstivityCam.SetActive(false);
				MainCam.SetActive(true);
				isSelectMission = false;
				Senstivity_bar = false;
				isMainMenu = true;
			}
			else if(how_to_Play)
			{
				how_to_Play = false;
				isMainMenu = true;

			}
			else
			{
				// With no sub-screen open, Escape freezes time and opens the quit prompt. Its No
				// button sets timeScale back to 1.
				Time.timeScale = 0;
				issureMsg = true;
			}
		}
		if (how_to_Play) {

			// While help is shown, holding the left mouse button or a touch closes it.
			if(Input.GetMouseButton(0))
			{
				how_to_Play = false;
				isMainMenu = true;
			}

		}
	}

	
	
	/// <summary>
	/// timeScale is global and survives scene loads, so it is reset to 1 here in case the exit
	/// prompt left it at 0.
	/// </summary>
	void LoadScene()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("animalGame_Scene");
	}

	/// <summary>
	/// 0-based index of the mission being browsed. The Next/Prev buttons keep it within 0..29,
	/// while mission_No holds the 1-based number shown on screen.
	/// </summary>
	int _mission_value;
	int _gun_value;
	int  mission_No;
	string animals;
	string target;
	int reward;
	/// <summary>
	/// True when the browsed mission is not yet unlocked. It hides the details and Select button
	/// and shows the lock image.
	/// </summary>
	bool is_Lock;
	
	/// <summary>
	/// One branch per index 0..29 sets the text, reward, up to two animal images (animalImgNull
	/// fills an empty slot) and the lock flag. Each branch tests an exact value, so an index
	/// outside 0..29 changes nothing and keeps the previous values. Example: _mission_value 5 with
	/// currmission 4 gives mission 6, reward 250, locked because 4 &lt; 5.
	/// </summary>
	void missionInfo()
	{
		// Index 0 sets is_Lock false with no progress check, so the first mission is always open.
		if (_mission_value == 0)
		{
			mission_No = 1;			
			animals = "One Stag.";
			target = "BODY Shot.";			
			reward = 50;
			
			animalImg1 = DearImg;
			animalImg2 =animalImgNull;
			is_Lock= false;
		}
		else if (_mission_value == 1)
		{
			mission_No = 2;			
			animals = "One Bear.";
			target = "BODY Shot.";			
			reward = 100;				
			animalImg1 = BearImg;
			animalImg2 = animalImgNull;

			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 2)
		{
			mission_No = 3;			
			animals = "One Boar.";
			target = "BODY Shot.";			
			reward = 100;						
			animalImg1 = BoarImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 3)
		{
			mission_No = 4;			
			animals = "Two Stags.";
			target = "BODY Shot.";			
			reward = 150;
			animalImg1 = DearImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else

			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 4)
		{
			mission_No = 5;		
			animals = "Two Bears.";
			target = "BODY Shot.";			
			reward = 150;						
			animalImg1 = BearImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 5 )
		{
			mission_No = 6;
			animals = "One Zebra.";
			target = "HEAD Shot.";			
			reward = 250;						
			animalImg1 = ZebraImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 6 )
		{
			mission_No = 7;
			animals = "One Bear.";
			target = "HEAD Shot.";			
			reward = 250;						
			animalImg1 = BearImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 7 )
		{
			mission_No = 8;
			animals = "Two Zebras.";			 
			target = "One with HEAD Shot and One with BODY Shot.";			
			reward = 350;						
			animalImg1 = ZebraImg;
			animalImg2 = animalImgNull;
			
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 8 )
		{
			mission_No = 9;
			animals = "One Bears.";
			target = "One with HEAD Shot and One with BODY Shot.";			
			reward = 350;						
			animalImg1 = BearImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 9 )
		{
			mission_No = 10;
			animals = "Two Boars and One Stag.";
			target = "One with HEAD Shot and Two with BODY Shot.";			
			reward = 400;						
			animalImg1 = BoarImg;
			animalImg2 = DearImg;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 10 )
		{
			mission_No = 11;
			animals = "One Wolf.";
			target = "LUNG Shot.";			
			reward = 500;						
			animalImg1 = WolfImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 11 )
		{
			mission_No = 12;
			animals = "One Zebra and One Stag.";
			target = "One with LUNG Shot and One with BODY Shot.";			
			reward = 500;						
			animalImg1 = ZebraImg;
			animalImg2 = DearImg;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 12 )
		{
			mission_No = 13;
			animals = "Two Zebra";
			target = "One with LUNG Shot and One with BODY Shot.";			
			reward = 500;						
			animalImg1 = ZebraImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 13 )
		{
			mission_No = 14;
			animals = "One Bear and One Wolf.";
			target = "One with LUNG Shot and One with HEAD Shot.";			
			reward = 1200;						
			animalImg1 = BearImg;
			animalImg2 = WolfImg;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 14 )
		{
			mission_No = 15;
			animals = "Two Stag.";
			target = "One with LUNG Shot and One with BODY Shot.";			
			reward = 1000;						
			animalImg1 = DearImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 15 )
		{
			mission_No = 16;
			animals = "Two Wolf.";
			target = "One with LUNG Shot and One with HEAD Shot.";			
			reward = 1500;						
			animalImg1 = WolfImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 16 )
		{
			mission_No = 17;
			animals = "Two Zebra and One Lion.";
			target = "Two with HEAD Shot and One with BODY Shot.";			
			reward = 1500;						
			animalImg2 = LionImg;
			animalImg1 = ZebraImg;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 17 )
		{
			mission_No = 18;
			animals = "Two Wolfs.";
			target = "Two with LUNG Shots.";			
			reward = 1500;						
			animalImg2 = animalImgNull;
			animalImg1 = WolfImg;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 18 )
		{
			mission_No = 19;
			animals = "One Lion.";
			target = "LUNG Shot.";			
			reward = 1800;						
			animalImg1 = LionImg;
			animalImg2 =animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 19 )
		{
			mission_No = 20;
			animals = "Three Boars and One Stag.";
			target = "Two with HEAD Shots and One with LUNG Shot.";			
			reward = 3000;						
			animalImg1 = BoarImg;
			animalImg2 = DearImg;			

			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 20 )
		{
			mission_No = 21;
			animals = "Two Wolfs and One Bear.";
			target = "Two with LUNG Shots.";			
			reward = 4000;						
			animalImg1 = WolfImg;
			animalImg2 = BearImg;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 21 )
		{
			mission_No = 22;
			animals = "Two Lions.";
			target = "One with LUNG Shot and One with HEAD Shot.";			
			reward = 4000;						
			animalImg1 = LionImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 23 )
		{
			mission_No = 24;
			animals = "Three Wolfs.";
			target = "One with HEART Shot and One with HEAD Shot.";			
			reward = 5000;						
			animalImg1 = WolfImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 22 )
		{
			mission_No = 23;
			animals = "Three Stags.";
			target = "HEAD Shots.";			
			reward = 5000;						
			animalImg1 = DearImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 24 )
		{
			mission_No = 25;
			animals = "Two Lions.";
			target = "One with HEART Shot and One with LUNG Shot.";			
			reward = 7000;						
			animalImg1 = LionImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 25 )
		{
			mission_No = 26;
			animals = "Three Boars.";
			target = "Three with LUNG Shot.";			
			reward = 7000;						
			animalImg1 = BoarImg;
			animalImg2 = animalImgNull;
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 26 )
		{
			mission_No = 27;
			animals = "One Lion.";
			target = "One with HEART Shot.";			
			reward = 7000;						
			animalImg1 = LionImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 27 )
		{
			mission_No = 28;
			animals = "Three Stags.";
			target = "One with HEART Shot and Two with LUNG shots.";			
			reward = 9000;						
			animalImg1 = DearImg;
			animalImg2 = animalImgNull;			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 28 )
		{
			mission_No = 29;
			animals = "Two Wolfs.";
			target = "HEART Shots.";			
			reward = 10000;						
			animalImg1 = WolfImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
		else if (_mission_value == 29 )
		{
			mission_No = 30;
			animals = "Three Lions.";
			target = "HEART Shots.";			
			reward = 10000;						
			animalImg1 = LionImg;
			animalImg2 = animalImgNull;
			
			
			if(currmission >= _mission_value)
			{
				
				is_Lock= false;
			}
			else
			{
				
				is_Lock= true;
			}
		}
	}
	/// <summary>
	/// Equipped gun index, read from "Gun_Val" (0 if the key is missing). Compared with _gun_value
	/// to choose between the Select and Selected buttons.
	/// </summary>
	int gunVal;
	/// <summary>
	/// Whether the browsed gun is owned. It decides between the Buy button and the select buttons,
	/// and whether the lock overlay is drawn.
	/// </summary>
	bool isGunUnlocked;
	/// <summary>
	/// Reloads the equipped gun, then sets the image and lock overlay for _gun_value 0..4. Gun 0 is
	/// always unlocked. The others count as owned only when their own key ("gunM24", "gunM21",
	/// "barret", "L961") holds exactly 1.
	/// </summary>
	void gunSelection()
	{
		gunVal = PlayerPrefs.GetInt ("Gun_Val");

		int bought = 0;
		if (_gun_value == 0)
		{
			gunImg = FallgunImg;
			gunLock = FallgunLock;
			isGunUnlocked = true;
		}
		else if (_gun_value == 1)
		{
			gunImg = M24gunImg;	
			bought=PlayerPrefs.GetInt("gunM24");
			if(bought==1)
			{
				gunLock = FallgunLock;
				isGunUnlocked = true;
			}
			else
			{
				gunLock = M24gunLock;
				isGunUnlocked = false;
			}

		}
		else if (_gun_value == 2)
		{
			gunImg = M21gunImg;		
			bought=PlayerPrefs.GetInt("gunM21");
			if(bought==1)
			{
				gunLock = FallgunLock;
				isGunUnlocked = true;
			}
			else
			{
				gunLock = M21gunLock;
				isGunUnlocked = false;
			}
		}
		else if (_gun_value == 3)
		{
			gunImg = Barret50gunImg;	
			bought=PlayerPrefs.GetInt("barret");
			if(bought==1)
			{
				gunLock = FallgunLock;
				isGunUnlocked = true;
			}
			else
			{
				gunLock = BarretgunLock;
				isGunUnlocked = false;
			}
		}
		else if (_gun_value == 4)
		{
			gunImg = L96A1gunImg;	
			bought=PlayerPrefs.GetInt("L961");
			if(bought==1)
			{
				gunLock = FallgunLock;
				isGunUnlocked = true;
			}
			else
			{
				gunLock = L96A1gunLock;
				isGunUnlocked = false;
			}
		}
	}
	/// <summary>
	/// Prices are 500, 1300, 5000 and 20000 coins for guns 1 to 4, and gun 0 has no branch. Coins
	/// are re-read from PlayerPrefs and deducted only when enough; otherwise nothing changes.
	/// Example: 1200 coins buys gun 1 (700 left) but not gun 2.
	/// </summary>
	void Buybtn_press()
	{

		if (_gun_value == 1)
		{
			 rewardMoney = PlayerPrefs.GetInt("reward");
			if(rewardMoney >= 500)
			{
				rewardMoney = rewardMoney-500;
				PlayerPrefs.SetInt("reward", rewardMoney);

				PlayerPrefs.SetInt("gunM24",1);	
				// Setting this makes the next OnGUI pass hide the lock overlay and swap the Buy
				// button for the select buttons.
				isGunUnlocked = true;
			}
			
		}
		else if (_gun_value == 2)
		{
			 rewardMoney = PlayerPrefs.GetInt("reward");
			if(rewardMoney >= 1300)
			{
				rewardMoney = rewardMoney-1300;
				PlayerPrefs.SetInt("reward", rewardMoney);
				

				PlayerPrefs.SetInt("gunM21",1);		
				isGunUnlocked = true;
			}
		}
		else if (_gun_value == 3)
		{
			 rewardMoney = PlayerPrefs.GetInt("reward");
			if(rewardMoney >= 5000)
			{
				rewardMoney = rewardMoney-5000;
				PlayerPrefs.SetInt("reward", rewardMoney);
				

				PlayerPrefs.SetInt("barret",1);	
				isGunUnlocked = true;
			}
		}
		else if (_gun_value == 4)
		{
			 rewardMoney = PlayerPrefs.GetInt("reward");
			if(rewardMoney >= 20000)
			{
				rewardMoney = rewardMoney-20000;
				PlayerPrefs.SetInt("reward", rewardMoney);
				

				PlayerPrefs.SetInt("L961",1);	
				isGunUnlocked = true;
			}
		}
	}

	/// <summary>
	/// Unity can call this several times per frame, once per GUI event. Each screen's block runs
	/// only while its flag is set, and blocks drawn later in the method appear on top.
	/// </summary>
	void OnGUI()  
	{
		// Example: a 1920x1080 screen gives a ratio of (1.5, 1.35). Width and height scale
		// separately, so the aspect ratio is not kept.
		Vector2 ratio = new Vector2(Screen.width/native_width, Screen.height/native_height);
		GUI.matrix = Matrix4x4.TRS( new Vector3(0, 0, 0), Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
		
			
				if (isMainMenu && !issureMsg) {

						GUI.DrawTexture (new Rect (0, 0, native_width, native_height), W31);

                        GUI.DrawTexture(new Rect(1000, 100, 294, 64), PriceImg);
                        GUI.Label(new Rect(1030, 103, 294, 64),rewardMoney.ToString(),nameStyle_reward);

						GUI.DrawTexture (new Rect (282, 31.5f, 716, 617), titleImg);
                       
				// missionInfo runs before the flag flip, so the mission screen's fields are filled
				// on its first draw.
				if (GUI.Button (new Rect (458, 689.6552f, 365, 92), string.Empty, StartBtn)) {
						missionInfo(); 
						isMainMenu = false; 
						isSelectMission = true; 						
										
				}
		
						if (GUI.Button (new Rect (160, 704.22534f, 299, 64), string.Empty, HowplayBtn)) {
							how_to_Play = true;
							isMainMenu = false;							

						}
			if (GUI.Button (new Rect (830, 702.9877f,299, 64), string.Empty, MoreBtn)) {
					}
					if (GUI.Button (new Rect (10, 190, 74, 66), string.Empty, RateBtn)) {
					}
						// Both sound toggles sit at the same spot, and only one is drawn per pass
						// depending on isSoundoff. Each one stops or plays the AudioSource and
						// saves the matching "Soundoff" value.
						if(!isSoundoff)
						{
						if (GUI.Button (new Rect (10, 100, 74,66), string.Empty, SoundBtn)) {
							audio.Stop ();		
							PlayerPrefs.SetInt("Soundoff",1);	 
							isSoundoff = true;  
						}
						}
						if(isSoundoff)
						{
						if (GUI.Button (new Rect (10,100, 74,66), string.Empty, SoundBtnOff)) {
							audio.Play ();
							PlayerPrefs.SetInt("Soundoff",0);
							isSoundoff = false;
						}
						}
			
				}
				// Drawn full screen over everything drawn so far. A click or Escape in Update
				// closes it.
				if (how_to_Play) {
			
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), HelpImgBack);			
			
		}
		// Drawn after the main menu block, which is skipped while issureMsg is set.
		// Application.Quit has no effect in the editor.
		if (issureMsg) {
			
			GUI.DrawTexture (new Rect (0, 189, native_width, 423), sureBack);
			
			
			if (GUI.Button(new Rect(313, 503, 244, 59),string.Empty,Yesimg))
			{
				Application.Quit();
			}
			
			
			if (GUI.Button(new Rect(773, 503, 244,59),string.Empty,Noimg))
			{
				issureMsg=false;
				Time.timeScale=1;
			}
			
		}
			
		if (isSelectMission) {
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), selectBackImg);
			GUI.DrawTexture (new Rect (146, 159, 989, 522), selectInfoImg);
			GUI.DrawTexture (new Rect (80, 80, 630, 68), selectLableImg);
			GUI.DrawTexture (new Rect (1000, 100, 294, 64), PriceImg);
			GUI.Label(new Rect(1030, 103, 294,64),rewardMoney.ToString(),nameStyle_reward);

			GUI.Label (new Rect (150, 41.025642f, 500, 600), "Mission # " + mission_No.ToString (), nameStyle_mission);
			GUI.Label (new Rect (261.2245f, 380.9524f, 500, 600), "MISSION DETAILS", nameStyle_info);
			// A locked mission hides its animals, target and reward text, but the animal images
			// below are still drawn.
			if (!is_Lock) {

								GUI.Label (new Rect (160, 133.33333f, 500, 600), "Animals : " + animals.ToString (), nameStyle_detaile);
								GUI.Label (new Rect (160, 166.66666f, 500, 600), "Target : " + target.ToString (), nameStyle_detaile);
								GUI.Label (new Rect (160, 200, 500, 600), "Reward : " + reward.ToString (), nameStyle_detaile);
						}
			GUI.DrawTexture (new Rect (914.2857f, 160, 225, 522), animalImg1);
			GUI.DrawTexture (new Rect (674.2857f, 160, 225, 522), animalImg2);
			
			// Next shows only below 29 and Prev only above 0, which keeps the index inside
			// missionInfo's 30 branches.
			if(_mission_value<29)
			{
				if (GUI.Button (new Rect (1168.9497f, 400, 71,95), string.Empty, Nextbtn)) {
				
					_mission_value++;            
					missionInfo ();
				} 
			}
			if (_mission_value>0) {
					if (GUI.Button (new Rect (10, 400f, 71, 95), string.Empty, Prebtn)) {
					
					_mission_value--;            
					missionInfo ();
				} 
			}
			
			
			// Only unlocked missions can be picked. The index is saved under "value", then
			// gunSelection fills the gun screen before it is shown.
			if (!is_Lock) {

				
				if (GUI.Button (new Rect (1015, 727.2727f, 245, 59), string.Empty, SelectBtn)) {
					
					PlayerPrefs.SetInt ("value", _mission_value);
					gunSelection();
					isSlecetGuns = true;  
					isSelectMission = false;   
					
				}
			}
			
			
			
			if ((GUI.Button (new Rect (20, 727.2727f, 255, 59), string.Empty, backBtn))) {
				
				isSelectMission = false;  
				isMainMenu = true;            
				
			}

				
				
				// Locked missions get the lock image and a "LOCKED" label over the details area.
				if (is_Lock == true) {
					
					GUI.DrawTexture (new Rect (354, 436, 93, 148), LockImg);
					GUI.Label(new Rect(144,316 , 500, 600), "LOCKED", nameStyle);
										
				}
				
				
				
			}
			
			if (isSlecetGuns) {
			
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), selectBackImg);	
			
			GUI.DrawTexture (new Rect (1000, 100, 294, 64), PriceImg);
			GUI.Label(new Rect(1030, 103, 294,64),rewardMoney.ToString(),nameStyle_reward);
			GUI.DrawTexture (new Rect (80, 80, 630, 68), selectgunImg);			
			GUI.DrawTexture (new Rect (146, 159, 989, 522), gunImg);
			
			if(!isGunUnlocked){
				GUI.DrawTexture (new Rect (178f, 207, 388f, 98f), gunLock);
			}
			
			// The gun index stays within 0..4, the range gunSelection handles.
			if(_gun_value<4)
			{
				if (GUI.Button (new Rect (1168.9497f, 400, 71,95), string.Empty, Nextbtn)) {
				
					_gun_value++;            
					gunSelection ();
				} 
			}
			if (_gun_value>0) {
				if (GUI.Button (new Rect (10, 400f, 71, 95), string.Empty, Prebtn)) {
					
					_gun_value--;            
					gunSelection ();
				} 
			}
			
			
		
			
			// Moves on to the sensitivity step whatever the shown gun's lock state, and the
			// equipped gun stays whatever "Gun_Val" holds. Cameras are swapped first, then
			// chk_senstivity looks up fpsAim, which the slider block writes to on the next pass.
			if (GUI.Button (new Rect (1015, 727.2727f, 245, 59), string.Empty, SelectBtn)) {

				isSelectMission = false;  
				isSlecetGuns = false;
				MainCam.SetActive(false);
				SenstivityCam.SetActive(true); 
				Progress_bar.SetActive (true);
				Senstivity_bar = true;
				chk_senstivity();
			}
			
			if ((GUI.Button (new Rect (20, 727.2727f, 255, 59), string.Empty, backBtn)))
			{
				
				isSelectMission = true;  
				isSlecetGuns = false;            
				
			}
			// Owned but not equipped shows the Select button. Owned and equipped shows Selected,
			// which does nothing when pressed.
			if(isGunUnlocked)
			{
				if(_gun_value !=gunVal)
				{
				if (GUI.Button (new Rect (815, 571.4286f, 245, 59), string.Empty, SelectGunbtn)) {
					
					// Re-reading gunVal makes the next pass show the Selected button for this gun.
					PlayerPrefs.SetInt ("Gun_Val", _gun_value);
					gunVal = PlayerPrefs.GetInt ("Gun_Val");
					}
				}
				if(_gun_value ==gunVal)
				{				
					if (GUI.Button (new Rect (815, 571.4286f, 245, 59), string.Empty, Selectedgunbtn)) {
						
						
					}
				}
			}
			
			if (!isGunUnlocked)
			{
				if (GUI.Button (new Rect (815, 571.4286f, 245, 59), string.Empty, Buybtn)) {
					
					
					
					Buybtn_press();
					
				}
			}
			}			

		// The slider sets the aim sensitivity live. OK saves it under "senstivityValue" and loads
		// the "Fps_AnimalHun" scene.
		if (Senstivity_bar) {
						GUI.DrawTexture (new Rect (245.5f, 533.3333f, 798, 159), selectImg);
						if (GUI.Button (new Rect (1040, 727.2727f, 200f, 54f), string.Empty, okBtn)) {
					PlayerPrefs.SetFloat("senstivityValue",horizontalSliderValue);
							// Sets isloading so the loading overlay at the end of OnGUI is drawn.
							isloading = true;
							Application.LoadLevel ("Fps_AnimalHun");
								}
			
						// The custom skin is set just before the slider, so the slider is drawn
						// with it.
						GUI.skin = null;
						GUI.skin = customSkin;
						horizontalSliderValue = GUI.HorizontalSlider (new Rect (390, 680, 499, 100), horizontalSliderValue, MinValue, MaxValue);
			// Sent on every GUI pass, so the bar object follows the slider continuously. The
			// default SendMessage options log an error if nothing on Progress_bar_Val has a
			// Bar_Value method.
			Progress_bar_Val.SendMessage("Bar_Value",horizontalSliderValue);
			
			
			
			// fpsAim comes from chk_senstivity, so a preview player must be found before this
			// block first runs.
			fpsAim.sensitivityX = horizontalSliderValue;
			fpsAim.sensitivityY = horizontalSliderValue;
				} 

// Drawn last, so the loading screen covers every other screen.
if (isloading) {
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), LoadImgBack);
			
			GUI.Label (new Rect (384, 355, 512, 128), "L O A D I N G . . .", loadImg);
			
		} 
	}
	/// <summary>
	/// FindGameObjectWithTag returns only an active object tagged "Player". If none exists it
	/// returns null, and the GetComponent call then throws.
	/// </summary>
	void chk_senstivity()
	{
			fpsAim = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSController>();
	}


}
