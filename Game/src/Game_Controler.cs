/*
 * Runs one hunting mission. It reads the chosen mission index and saved cash from PlayerPrefs,
 * enables the matching environment and mission object, moves the player to the spawn marker, and
 * sets the kill count, required hit zones and reward. Hits arrive through hitAiName followed by
 * Ai_Ragdoll, escapes arrive through target_gone, and each accepted hit raises EnemyVal toward
 * killLoop. Update runs a 153 s countdown and handles Escape, while OnGUI draws the HUD and
 * whichever overlay the state flags select. Every outcome freezes the game with Time.timeScale 0
 * and disables the controls, then either saves progress and cash or shows the failure screen,
 * whose buttons reload scenes.
 */
using UnityEngine;
using System.Collections;

public class Game_Controler : MonoBehaviour {

		                
        /// <summary>
        /// OnGUI lays everything out on a 1280×800 canvas and scales it to the screen, so every
        /// Rect below uses these units.
        /// </summary>
        private float native_width = 1280;
        private float native_height = 800;
 		public GUIStyle nameStyle;
		/// <summary>
		/// Receives ShowInter and ShowVideo through SendMessage, so it needs a component with
		/// methods of those names.
		/// </summary>
		public GameObject Ads ;
		public bool en_inter;
		public bool en_wrongAd;
		
		
		/// <summary>
		/// Needs at least three entries, because Awake enables exactly one of indices 0–2 based on
		/// the mission.
		/// </summary>
		public GameObject[] EnvirmentObj;
		 /// <summary>
		 /// Indexed directly by missionVal, so it needs an entry for every mission index that can
		 /// be saved under "value".
		 /// </summary>
		 public GameObject[] MissionArray;
		public GameObject Player_posi;
	 	public GameObject Player_;
	 	public GameObject ControleCNC ;
	 	public FPSInputControllerMobile Mobile_control;
	 	public FPSController Touch_controle;
	 
		/// <summary>
		/// Required hit zones for diffAnimal missions. animalTarget fills up to three slots, and
		/// hitAiName_chk scans the first killLoop entries, so the array must hold at least killLoop
		/// elements.
		/// </summary>
		public string[] targetArr;
		public string targetAnimalName ;
		public int ValueKill;
		/// <summary>
		/// Number of kills the mission needs. It is also the upper bound of the targetArr scan and
		/// the denominator in the score label.
		/// </summary>
		public int killLoop;
		/// <summary>
		/// Accepted hits. The mission completes when this equals killLoop.
		/// </summary>
		public int EnemyVal;
		/// <summary>
		/// Shows the failure overlay and makes Update return before the countdown.
		/// </summary>
		public bool isgameOver;
		public bool isRestart;
		public float time_t ;
		public bool isrestart;
	    public bool ispause;
		public bool ispausebtn;
		public bool ismissionComp;
		public bool ismissionTarget;
		public bool isloading;
		/// <summary>
		/// Stops the countdown. Every outcome sets it, and so does pausing.
		/// </summary>
		public bool isOver;
		public bool SpawnStart;
		/// <summary>
		/// When true, a hit must match a zone in targetArr or use up a body-shot allowance. When
		/// false, any reported hit counts.
		/// </summary>
		public bool diffAnimal;


		 public bool isGameMissionEnd;
		
		
		
		public GUIStyle reward_nameStyle;
		public GUIStyle name11;
		public GUIStyle name22;
		public GUIStyle name33;
		public GUIStyle PauseBtn;
		public GUIStyle MainMenuBtn;
		public GUIStyle ResumeBtn;
		public GUIStyle RestartBtn;
		public GUIStyle NextBtn;
		public GUIStyle StartBtn;
		
		
		public Texture targetinfoImgBack;
		public Texture targetinfoImgBack2;
		public Texture LoadImgBack;
		public Texture PauseImgBack1;
		public Texture  scoreImg;
		public Texture  TimeImg;
		public Texture  DollarImg;
		public GUIStyle loadImg;
     	public Texture MissionComImgBack;
		public Texture GameoverImgBack;
     
		// Mission GameMissionEnd Img 
		// start
		public Texture GameMissionEndImg;
		// end

		public Texture  WarringImg;

	
		// HitImg 
		// start
		public Texture  ShotImg;
		// end
				
		 private	AudioSource source;
		 /// <summary>
		 /// If this is true when the last required hit lands, the mission fails with "Wrong Gun"
		 /// instead of completing.
		 /// </summary>
		 public bool wrong_Gun;
		 string shot_ = string.Empty;
		private float durationR ;
		private float secs;
		private float min;
		/// <summary>
		/// Saved "Soundoff" preference. Only a value of 0 lets the AudioSource play or pause here.
		/// </summary>
		private int SoundVal;
		private bool isWon;
		
	
	
		public string enemy_shot;
		public bool is_warning;
		/// <summary>
		/// Set by whichever closes the objective first, the Start button or the 3 s timer, so
		/// controls are enabled only once.
		/// </summary>
		private bool target_info_closed;
		
	    /// <summary>
	    /// Together with Body_shotVal, lets a number of hits that match no zone still count.
	    /// </summary>
	    private bool enemy_body;
		private bool is_shotImg;
		/// <summary>
		/// Selects the taller objective panel with the "Objective :" label, which the two-line
		/// descriptions use.
		/// </summary>
		private bool shot_text;
		
		private int missionVal;
		private int Body_shotVal;
		private int mission_reward ;
		private int rewardMoney; 
		private int cashDigits;
		private int drawX = 50;
	
		/// <summary>
		/// Becomes 1 eight seconds after Start. Until then, Controle_true and Controle_false leave
		/// the audio alone.
		/// </summary>
		private int soundchk;
		private string Ai_tag;
		/// <summary>
		/// Counts resolved targets, both hits and escapes. target_gone fails the mission when this
		/// reaches killLoop.
		/// </summary>
		private int enemy_disp_Val; 

		 /// <summary>
		 /// Time.timeScale persists across scene loads, so it is reset here before anything else.
		 /// The first index list uses environment 1, the second uses environment 2, and every other
		 /// index uses 0. For example, mission 9 enables EnvirmentObj[2].
		 /// </summary>
		 void Awake (){
				missionVal = PlayerPrefs.GetInt("value");
				Time.timeScale = 1;
				if( (missionVal == 1 || missionVal == 4 || missionVal == 6 || missionVal == 8 || missionVal == 10 || missionVal == 13 || missionVal == 15 || missionVal == 17 || missionVal == 20 || missionVal == 23 || missionVal == 28))
				{
					EnvirmentObj[1].active = true;
				}
				else if( (missionVal == 2 || missionVal == 9 || missionVal == 14 || missionVal == 19 || missionVal == 22 || missionVal == 25 || missionVal == 27))
				{
					EnvirmentObj[2].active = true;
				}
				else{ 
					EnvirmentObj[0].active = true;
				}
		 }
 		 void Start ()
 		 {

				
				en_inter = true;
			
				// Runs after Awake, so missionVal already holds the saved index.
				MissionArray[missionVal].active = true;
			 
				
				// The player is enabled first because FindGameObjectWithTag only finds active
				// objects.
				Player_.SetActive(true);
				Mobile_control = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputControllerMobile> ();
                Touch_controle = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSController> ();
           	
				Player_ = GameObject.FindGameObjectWithTag("Player");
				Player_posi =GameObject.FindGameObjectWithTag("playerPosi");// "playerPosi"
				Player_.transform.position = Player_posi.transform.position;
			    Player_.transform.localEulerAngles = Player_posi.transform.localEulerAngles;
			    // 153 s shows as 02:33 on the HUD.
			    time_t = 153;
				isloading = true; 
			 	rewardMoney = PlayerPrefs.GetInt("reward");
				
				// Also starts start_Mission, which opens the objective screen.
				animalTarget();
         		source = GetComponent<AudioSource>();
			 	SoundVal = PlayerPrefs.GetInt("Soundoff");
			 	// Audio starts 8 s later, and only if the sound preference is 0.
			 	StartCoroutine(playSound());
				
		}
		
		// Misson Target Info  all Missions
		 //start
		  public void animalTarget()
         {
			 if( missionVal == 0)
			 {
					targetAnimalName="One Stag";
					killLoop = 1;
					diffAnimal = false;
					mission_reward = 50;
			}
			else if( missionVal == 1)
			{
					targetAnimalName="One Bear.";
					killLoop = 1;
					diffAnimal = false;
					mission_reward = 100;
			}
			else if( missionVal == 2)
			{   
					targetAnimalName="One Boar.";
					killLoop = 1;
					diffAnimal = false;
					mission_reward = 100;
			}
			else if( missionVal == 3)
			{
					targetAnimalName="Two Stags.";
					killLoop = 2;
					diffAnimal = false;
					mission_reward = 150;
			}
			else if( missionVal == 4)
			{
					targetAnimalName="Two Bears.";
					killLoop = 2;
					diffAnimal = false;
					mission_reward = 150;
			}
			else if( missionVal == 5)
			{   
				    targetArr[0] = "head";
					targetAnimalName="One Zebra with HEAD Shot. ";
					killLoop = 1;
					diffAnimal = true;
					mission_reward = 250;
			}
			else if( missionVal == 6)
			{
				    targetArr[0] = "head";
					targetAnimalName="One Bear with HEAD Shot.";
					killLoop = 1;
					diffAnimal = true;
					mission_reward = 250;
			}
			else if( missionVal == 7)
			{
				     targetArr[0] = "head";
				     diffAnimal = true;
					 shot_text = true;
					 targetAnimalName="Two Zeberas.\nOne with HEAD Shot and One with BODY Shot.";
					 killLoop = 2;
					 enemy_body = true;
					 diffAnimal = true;
					 Body_shotVal = 1;
					 mission_reward = 350;
			}
			else if( missionVal == 8)
			{  
					targetArr[0] = "head";
					shot_text = true;
					targetAnimalName="Two Bears.\nOne with HEAD Shot and One with BODY Shot.";
					killLoop = 2;
					enemy_body = true;
					diffAnimal = true;
					Body_shotVal = 1;
					mission_reward = 350;
			}
			else if( missionVal == 9)
			{	 
			
					targetArr[0] = "head";
					shot_text = true;
					targetAnimalName="Two Boars and One Stag.\nOne with HEAD Shot and Two with BODY Shots.";
					killLoop = 3;
					enemy_body = true;
					diffAnimal = true;
					Body_shotVal = 2;
					mission_reward = 400;
			}
			else if( missionVal == 11)
			{
					targetArr[0] = "lung";
					shot_text = true;
					targetAnimalName="One Zebra and One Stag.\nOne with LUNG and One with BODY Shot.";
					killLoop = 2;
					enemy_body = true;
					diffAnimal = true;
					Body_shotVal = 1;
					mission_reward = 500;
			}
			else if( missionVal == 10)
			{   
					targetArr[0] = "lung";
					targetAnimalName="One Wolf with LUNG Shot.";
					killLoop = 1;
					diffAnimal = true;
					mission_reward = 500;
			}
			else if( missionVal == 12)
			{   
					targetArr[0] = "lung";
					shot_text = true;
					targetAnimalName="Two Zebras.\nOne with LUNG Shot and One with BODY Shot. ";
					killLoop = 2;
					enemy_body = true;
					diffAnimal = true;
					Body_shotVal = 1;
					mission_reward = 500;
			}
			else if( missionVal == 13)
			{ 
					targetArr[0] = "lung";
					targetArr[1] = "head";
					shot_text = true;
					targetAnimalName="One Bear and One Wolf.\nOne with LUNG Shot and One with HEAD Shot.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 1200;
			}
			else if( missionVal == 14)
			{
					targetArr[0] = "lung";
					shot_text = true;
					targetAnimalName="Two Stags.\nOne with LUNG Shot and One with BODY Shot.";
					killLoop = 2;
					enemy_body = true;
					diffAnimal = true;
					Body_shotVal = 1;
					mission_reward = 1000;
			}
			else if( missionVal == 15)
			{  
					targetArr[0] = "lung";
					targetArr[1] = "head";
					shot_text = true;
					targetAnimalName="Two Wolf.\nOne with LUNG Shot and One with HEAD Shot.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 1500;
			}
			else if( missionVal == 16)
			{  
					targetArr[0] = "head";
					targetArr[1] = "head";
					shot_text = true;
					targetAnimalName="Two Zebras and One Lion.\nTwo with HEAD Shots and One with BODY Shot.";
					killLoop = 3;
					Body_shotVal = 1;
					enemy_body = true;
					diffAnimal = true;
					mission_reward = 1500;
			}
			else if( missionVal == 17)
			{   
					targetArr[0] = "lung";
					targetArr[1] = "lung";
					targetAnimalName="Two Wolf with LUNG Shots.";
					killLoop = 2;
					Body_shotVal = 1;
					enemy_body = false;
					diffAnimal = true;
					mission_reward = 1500;
			}
			else if( missionVal == 18)
			{   
					targetArr[0] = "lung";
					targetAnimalName="One Lion with LUNG Shot.";
					killLoop = 1;
					diffAnimal = true;
					mission_reward = 1800;
			}
			else if( missionVal == 19)
			{
					targetArr[0] = "head";
					targetArr[1] = "head";
					targetArr[2] = "lung";
					shot_text = true;
					targetAnimalName="Three Animals.\nTwo with HEAD Shots and One with LUNG Shot.";
					killLoop = 3;
					diffAnimal = true;
					mission_reward = 3000;
			}
			else if( missionVal == 20)
			{
					targetArr[0] = "lung";
					targetArr[1] = "lung";
					targetAnimalName="Two Animals with LUNG Shots.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 4000;
			}
			else if( missionVal == 21)
			{   
					targetArr[0] = "head";
					targetArr[1] = "lung";
					shot_text = true;
					targetAnimalName=" Two Animals.\nOne with HEAD Shot and One with LUNG Shot.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 4000;
			}
			else if( missionVal == 22)
			{  
					targetArr[0] = "head";
					targetArr[1] = "head";
					targetArr[2] = "head";
					targetAnimalName="Three Stags with HEAD Shots.";
					killLoop = 3;
					diffAnimal = true;
					mission_reward = 5000;
			}
			else if( missionVal == 23)
			{   
					targetArr[0] = "head";
					targetArr[1] = "heart";
					shot_text = true;
					targetAnimalName="Two Animals.\nOne with HEART Shot and One with HEAD Shot.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 5000;
			}
			else if( missionVal == 24)
			{   
					targetArr[0] = "lung";
					targetArr[1] = "heart";
					shot_text = true;
					targetAnimalName="Two Animals.\nOne with HEART Shot and One with LUNG Shot.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 7000;
			}
			else if( missionVal == 25)
			{ 
					targetArr[0] = "lung";
					targetArr[1] = "lung";
					targetArr[2] = "lung";
					targetAnimalName="Three Boars with LUNG shots.";
					killLoop = 3;
					diffAnimal = true;
					mission_reward = 7000;
			}
			else if( missionVal == 26)
			{   
					targetArr[0] = "heart";
					targetAnimalName="One Lion with HEART Shot.";
					killLoop = 1;
					diffAnimal = true;
					mission_reward = 7000;
			}
			else if( missionVal == 27)
			{  
					targetArr[0] = "heart";
					targetArr[1] = "lung";
					targetArr[2] = "lung";
					shot_text = true;
					targetAnimalName="Three Stags.\nOne with HEART Shot,Two with LUNG Shots.";
					killLoop = 3;
					diffAnimal = true;
					mission_reward = 9000;
			}
			else if( missionVal == 28)
			{
					targetArr[0] = "heart";
					targetArr[1] = "heart";
					targetAnimalName="Two Wolfs with HEART Shots.";
					killLoop = 2;
					diffAnimal = true;
					mission_reward = 10000;
			}
			else if( missionVal == 29)
			{
					targetArr[0] = "heart";
					targetArr[1] = "heart";
					targetArr[2] = "heart";
					targetAnimalName="Three Lions with HEART Shots.";
					killLoop = 3;
					diffAnimal = true;
					mission_reward = 15000;
			
			}

			StartCoroutine (start_Mission ());
         }
		//end
		
		// Misson Target Info 
		 //starts
		 IEnumerator start_Mission()
		 {
			// Keeps the loading screen up for 1.5 s of scaled time, then shows the objective with
			// the pause button hidden.
			yield return new WaitForSeconds(1.5f);
			ismissionTarget = true;
			ispausebtn = true;
			isloading = false;
			target_info();
		 }
		// end
		
		// Misson varities AI hit Checks  starts
		public void hitAiName(string aIname )
		{
				// Only stores the zone name. Ai_Ragdoll evaluates it later, so for each hit the
				// two calls must arrive in this order.
				Ai_tag = aIname;
		}
		public void Ai_Ragdoll()
		{
			hitAiName_chk(Ai_tag);
	    }
		// InBuild hit Check for All Missions.
		public void hitAiName_chk(string aIname )
		{
			// Trace for mission 13 (targets "lung", "head", killLoop 2). A "head" hit skips slot 0
			// and matches slot 1, so EnemyVal becomes 1 and slot 1 becomes "aa". A second "head"
			// hit then matches nothing, enemy_body is false, wrongShot stays true, and the mission
			// fails with "Wrong Shot".
			bool matched = false;
			bool wrongShot = true;
					if(diffAnimal)
			    {
					
					for(int i = 0;i< killLoop;i++)
					{
						// Only the first matching slot is used, and break stops the scan so one
						// hit counts once.
						if(targetArr[i] == aIname)
						{
							EnemyVal++;
							enemy_disp_Val ++;
							wrongShot = false;
							Debug.Log("name::="+targetArr[i]+"val==:"+EnemyVal);
							// Overwriting the slot consumes it, so the same zone cannot satisfy it
							// twice.
							targetArr[i] = "aa";
							matched = true;
							Shot_hitt(aIname);
							break;
						}
						
					}
					
					// Body allowance: a hit that matched no slot but names one of the four known
					// zones still counts while Body_shotVal is above 0. In mission 7, a "head" hit
					// fills slot 0, and then an "EnemyBody" hit counts and drops Body_shotVal from
					// 1 to 0.
					if(enemy_body)	
					{
						if(Body_shotVal != 0)
						{
							if(!matched)
							{
								if(aIname == "EnemyBody" || aIname == "lung"|| aIname == "head" || aIname == "heart")
								{
									EnemyVal++;
								    enemy_disp_Val++;
									wrongShot = false;
									Body_shotVal--;
									Shot_hitt(aIname);
								}
							}
						}
					}
			    }
				
			else if(!diffAnimal)
			     {
					// Without zone rules, every report counts whatever name it carries.
					EnemyVal++;
					enemy_disp_Val ++;
					wrongShot = false;
				    Shot_hitt(aIname);
			     }
			    // This is an equality test made after counting, so completion fires on the exact
			    // hit that makes EnemyVal equal killLoop.
			    if(EnemyVal == killLoop)
			    {
				
					if(wrong_Gun)
				    {
					  shot_ = "Wrong Gun";
					  StartCoroutine(hit_wrong_());
				    }
				    else
				    {
					  StartCoroutine(Nextmission());
				    }
			    }
				
			   // The banner still shows the zone that was hit. The failure itself follows after
			   // hit_wrong_'s 1.1 s delay.
			   if(wrongShot)
			   {
					Shot_hitt(aIname);
					shot_ = "Wrong Shot";
					en_wrongAd = true;
					StartCoroutine(hit_wrong_());
				   
				   
			    }
		}
		// end
		
		// Mission varieties UI
		// start
		  
		IEnumerator Nextmission()
		 {
			 isWon = true;
			 int currmission = PlayerPrefs.GetInt("Misscomplete");
			 if(currmission == missionVal)
			 {
					currmission++;
			 }
			 // The interstitial is requested while timeScale is still 1. The 1.1 s wait uses
			 // scaled time, so it would stall once the game is frozen.
			 Ads.SendMessage("ShowInter");
			 yield return new WaitForSeconds(1.1f);
			 // Clearing the frontier mission when the count reaches 30 shows the final screen.
			 // This branch saves neither Misscomplete nor the reward.
			 if(currmission >= 30)
			 {
				//"Game Over"
				isGameMissionEnd = true;
				Controle_false(); 
				isOver = true;
				Time.timeScale = 0;
				isgameOver = false; 
				ispausebtn = true;
				ispause = false;
			 }
			 else
			 {
					PlayerPrefs.SetInt("Misscomplete",currmission);
					rewardMoney = PlayerPrefs.GetInt("reward");
					rewardMoney = rewardMoney + mission_reward;
					Controle_false(); 
					isOver = true;
					PlayerPrefs.SetInt("reward",rewardMoney);
					Time.timeScale = 0; 
					ismissionComp = true;
					isgameOver = false; 
					ispausebtn = true;
					ispause = false;
			 }
		 }

		
		 /// <summary>
		 /// "lung", "head" and "heart" get their own labels, and any other name, including
		 /// "EnemyBody", shows "Body Shot".
		 /// </summary>
		 public void Shot_hitt(string val)
		 {
			if(val == "lung")
			{
				enemy_shot = "Lung Shot";
			}
	   
			else if(val == "head")
			{
				enemy_shot = "Head Shot";
			}
			else if(val == "heart")
			{
				enemy_shot = "Heart Shot";
			}
			else
			{
				enemy_shot = "Body Shot";
			}
			StartCoroutine(show_short());
		 }
		 
	    /// <summary>
	    /// Every call starts its own 3 s timer, so an earlier timer can hide a newer banner early.
	    /// The wait uses scaled time, so a banner shown just before the freeze stays up.
	    /// </summary>
	    IEnumerator show_short()
		{
			is_shotImg = true;
			yield return new WaitForSeconds(3f);
			is_shotImg = false;
		 }
		 /// <summary>
		 /// Escapes count toward enemy_disp_Val but not EnemyVal. With killLoop 2, one kill
		 /// followed by one escape gives 2 and fails the mission with "Target Miss".
		 /// </summary>
		 public void target_gone()
		 {   
				enemy_disp_Val++;
				if(enemy_disp_Val == killLoop)
			    {
					shot_ = "Target Miss";
					timeOVER();
			 
				}
		 }
		 
		
		/// <summary>
		/// The 8 s wait uses scaled time, so it stretches while the game is paused or frozen.
		/// </summary>
		IEnumerator playSound()
		{
			yield return new WaitForSeconds(8f);
			soundchk = 1;
			if(SoundVal == 0 && !source.isPlaying)
			{  
				soundchk = 1;
				source.Play();
			}
		}
		// end
		//Misson Target Ui
		// start 
		void Update()
		{

		   	// cashDigits tracks the digit count of the cash total. Each extra digit moves the dollar
		   	// icon 20 units right. 1500 has 4 digits, so drawX is 50 + 4 × 20 = 130 and the icon
		   	// sits at 920. cashDigits only grows.
		   	string cash= rewardMoney.ToString();
			if(cash.Length> cashDigits)
			{
			cashDigits = cashDigits+1;
			drawX = drawX + 20;
			}
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				// Escape only toggles pause while no loading, objective, game-over,
				// mission-complete or final screen is up.
				if(!isgameOver && !ismissionComp && !ismissionTarget && !isloading && !isGameMissionEnd)
				{
				if(!ispause)
				{
					Controle_false();
					ispause = true;
					ispausebtn = true;
					Time.timeScale = 0;
					
				}
				else
				{
					Controle_true(); 
					ispause = false;
					ispausebtn = false;
					isOver = false;
					Time.timeScale = 1;
					}
				}
			}
			// Returning here also skips the en_wrongAd check below, so after a failure is shown,
			// ShowVideo is no longer sent every frame.
			if(isgameOver)
				return;
			// isOver makes this fire once. The pause button also sets isOver, which stops the
			// countdown until Resume or Escape clears it.
			if(time_t <= 0 && !isOver)
			{
				
				isOver = true;
				secs = 0;
				min = 0;
				timeOVER();
				shot_ = "Time Over";
			}
		    if(!isOver)
		    {
				time_t -= Time.deltaTime;	
				// Trace with time_t 92.6: it rounds to 93, min is floor(93/60) = 1, and secs is 93
				// % 60 = 33, displayed as 01:33.
				durationR = Mathf.RoundToInt(time_t);
				min= Mathf.Floor(durationR / 60);
				secs= durationR % 60;
				secs = Mathf.RoundToInt(secs);
				min = Mathf.RoundToInt(min);
			}
             // Reached only while isgameOver is false. After a wrong shot, this sends ShowVideo
             // every frame until hit_wrong_ calls timeOVER.
             if(en_wrongAd)
			{	
				Ads.SendMessage("ShowVideo");
			}
		}
		 	   
		IEnumerator hit_wrong_()
		 {  
			 // The delay lets the shot banner show before the game freezes.
			 yield return new WaitForSeconds(1.1f);
			timeOVER();
		 }
		 
		 
		 /// <summary>
		 /// Failure state shared by the timer, an escape, a wrong shot and the wrong gun. The
		 /// caller sets shot_ for the caption, and clearing ismissionComp leaves only the failure
		 /// overlay.
		 /// </summary>
		 public void timeOVER()
		 {
			  		isOver = true;
					Controle_false(); 
					Ads.SendMessage("ShowVideo");
					Time.timeScale = 0; 
					isgameOver = true;
					ispausebtn = true;
					ispause = false;
					ismissionComp = false;
		 }
		void target_info()
		{ 
			StartCoroutine(_startMission());
		}
		IEnumerator _startMission()
		{
			// The objective closes by itself after 3 s unless the Start button already closed it.
			// target_info_closed keeps controls from being enabled twice.
			yield return new WaitForSeconds(3f);
			if(!target_info_closed){
			target_info_closed = true;
			Time.timeScale = 1;
			ismissionTarget = false;
			ispausebtn = false;
			Controle_true();
			}
		}
	    /// <summary>
	    /// Turns the mobile input, the on-screen controls and touch look back on. Audio resumes
	    /// only after playSound has set soundchk.
	    /// </summary>
	    void Controle_true()
	    {
			Mobile_control._draw = true;
			ControleCNC.SetActive(true);
			Touch_controle.StopTouch = true;
			if(soundchk == 1 && SoundVal == 0)
			{
				source.Play();
			}
	    }
		
		/// <summary>
		/// Mirror of Controle_true. Audio is paused rather than stopped, so Controle_true resumes
		/// it from the same point.
		/// </summary>
		void Controle_false()
	    {
			Mobile_control._draw = false;
			ControleCNC.SetActive(false);
			Touch_controle.StopTouch = false;
			if(SoundVal == 0 && source.isPlaying && soundchk == 1)
			{
				source.Pause();
			}
		}
		
       public void WrongGun_Mission()
       {
			StartCoroutine(BlinkText());
		}
	    /// <summary>
	    /// After 2 s, toggles the warning every 0.6 s. The loop has no exit and runs until the
	    /// object is destroyed. Each call starts another loop, and the scaled-time waits halt while
	    /// frozen.
	    /// </summary>
	    IEnumerator BlinkText()
	    {
	
		    yield return new WaitForSeconds(2);
		    while(true)
	        {
		     is_warning = false;   
		     yield return new WaitForSeconds(.6f);
			 is_warning = true;
		     yield return new WaitForSeconds(.6f);
		    }
	    }
	// End

	void OnGUI() {

				// On a 1920×1200 screen the ratio is 1.5 on both axes, so the score panel at x 885
				// draws at 1327.5.
				Vector2 resizeRatio = new Vector2((Screen.width/native_width), (Screen.height/native_height));

        		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1));
			
						//Score
						// start
						GUI.DrawTexture( new Rect(885f,4f,201f,80f) ,scoreImg);
						GUI.Label(new Rect  (1022f,39.051384f,10f,10f),""+EnemyVal.ToString()+"/"+killLoop.ToString() ,nameStyle);
						// End 
						//Time
						// start
						GUI.DrawTexture( new Rect(1079f,4f,201f,80f) ,TimeImg);
						// The timer never exceeds 153 s, so minutes always fit one digit after the
						// leading "0". Seconds below 10 get their own "0", so 2 and 7 show as
						// 02:07.
						if(secs< 10)
						GUI.Label(new Rect  (1207f,39.051384f,10f,10f),"0"+min.ToString()+":0"+secs.ToString()  ,nameStyle);
						else
						GUI.Label(new Rect  (1207f,39.051384f,10f,10f),"0"+min.ToString()+":"+secs.ToString()  ,nameStyle);
						// End
						// Hit Img
						// start
						  if(is_shotImg)
						 {
						 GUI.DrawTexture( new Rect(1039f,226f,241f,40f) ,ShotImg);
						 GUI.Label(new Rect  (1140f,241.690168f,10f,10f),""+enemy_shot.ToString() , name33);
						 }
						// End 
						
						//Pause Btn
						// start
						if( !ispausebtn && !isloading)
						{
						     // Besides pausing, this sets isOver, which halts the countdown until
						     // Resume or Escape clears it.
						     if(GUI.Button( new Rect(10f,9f,80f,70f) , "", PauseBtn))
								{
									Time.timeScale = 0;
									ispause = true;
									ispausebtn = true;
									isOver = true;
									Controle_false();
								}
						}
						 // End
						//Ispause 
						// start
						
						if(ispause)
						{
							// The pause overlay uses the same cash-icon offset, drawX, that Update
							// keeps in step with the digit count.
							GUI.DrawTexture( new Rect(0f,139f,native_width,522f) ,PauseImgBack1);
						    GUI.Label(new Rect  (640f,439f,10f,10f),"Total Cash = "+ rewardMoney.ToString() , reward_nameStyle);
						    GUI.DrawTexture( new Rect((790+drawX),402f,84f,68f) ,DollarImg);
						    // Start
						    if(GUI.Button( new Rect(253f,553f,244f,59f) , "", MainMenuBtn))
                            {
                                         isloading = true;
                                         // timeScale is reset before loading, because a frozen
                                         // value would carry into the next scene.
                                         Time.timeScale = 1;
                                         Application.LoadLevel("MainScene_animalR");
                            }
                            // End
                            //Restart Btn
                            // start 
							if(GUI.Button( new Rect(533f,553f,244f,59f) , "", RestartBtn))
                            {
									isloading = true;
									Time.timeScale = 1;
									// Restart reloads the mission scene, whose Awake rereads
									// "value", so the same mission runs again.
									Application.LoadLevel("Fps_AnimalHun");
							}
                            // End
                            //Resume Btn
							// Start
							if(GUI.Button( new Rect(813f,553f,244f,59f) , "", ResumeBtn))
                            {
								 Time.timeScale = 1;
								 Controle_true();
								 ispause = false;
								 ispausebtn = false;
								 isOver = false;
                            }
							 // End
						}
						// End 
						//Game Over 
						// Start
						if(isgameOver)
						{

							GUI.DrawTexture( new Rect(0f,139f,native_width,522f) ,GameoverImgBack);
						    // The caption comes from shot_, which the failing path sets. The
						    // reward line is fixed at zero.
						    GUI.Label(new Rect  (640f,389f,10f,10f),""+shot_.ToString() , reward_nameStyle);
						     //  reward == 0
						    GUI.Label(new Rect  (640f,479f,10f,10f),"Cash Reward = 0" , reward_nameStyle);
						     GUI.DrawTexture( new Rect(890f,452f,84f,68f) ,DollarImg);
						     // End
						    
						    
						    //Main Menu Btn
						    // start
							if(GUI.Button( new Rect(393f,553f,244f,59f) , "", MainMenuBtn))
                            {
                                         Time.timeScale = 1;
                                         Application.LoadLevel("MainScene_animalR");
							}
							// End
							//Restart Btn
							// Start
							if(GUI.Button( new Rect(693f,553f,244f,59f) , "", RestartBtn))
                            {
									isloading = true;
									Time.timeScale = 1;
									Application.LoadLevel("Fps_AnimalHun");
							}
							// End
						}
						// End
						// ismissionComp
						//start 
					   if(ismissionComp)
						{
						
							GUI.DrawTexture( new Rect(0f,139f,native_width,522f) ,MissionComImgBack);
							GUI.Label(new Rect  (640f,389f,10f,10f),"Cash Reward = "+ mission_reward.ToString()  , reward_nameStyle);
						    GUI.DrawTexture( new Rect(950f,349f,84f,68f) ,DollarImg);
							GUI.Label(new Rect  (640f,479f,10f,10f),"Total Cash = "+ rewardMoney.ToString() , reward_nameStyle);
						    GUI.DrawTexture( new Rect((790+drawX),449f,84f,68f) ,DollarImg);
						     // Start
							if(GUI.Button( new Rect(693f,553f,244f,59f) , "", NextBtn))
                            {
									isloading = true;
									missionVal++;
									PlayerPrefs.SetInt("value",missionVal);
									Time.timeScale = 1;
									 Application.LoadLevel("Fps_AnimalHun");
							}
							 // End
							//Main Menu Btn
							// Start
							if(GUI.Button( new Rect(393f,553f,244f,59f) , "", MainMenuBtn))
                            {
                                         isloading = true;
										 Time.timeScale = 1;
                                         Application.LoadLevel("MainScene_animalR");
							}
							 // End
						}
						// End
						// Mission Target info ui
						// start
					   if(ismissionTarget)
						{
							// Two-line objectives get the large panel and an "Objective :" label,
							// and the rest get the narrow strip.
							if(shot_text)
							{
					   			GUI.DrawTexture( new Rect(240f,335f,800f,130f) ,targetinfoImgBack);
					   			GUI.Label(new Rect  (330f,396f,10f,10f),"Objective : " ,name22  );
							}
							else
							{
								GUI.DrawTexture( new Rect(390f,380f,500f,40f) ,targetinfoImgBack2);
							}
						   GUI.Label(new Rect  (700f,396f,10f,10f),"Kill "+  targetAnimalName.ToString() ,name11  );
						 // The button covers the objective panel, so tapping it starts the mission
						 // before the 3 s timer runs out.
						 if(GUI.Button( new Rect(259f,371f,763f,58f) , "", StartBtn))
								{	target_info_closed = true;
									Time.timeScale = 1;
									ismissionTarget = false;
									ispausebtn = false;
									Controle_true();
								}
						}
                        // End 
						// isloading UI
						// start
						if(isloading)
						{
							 GUI.DrawTexture( new Rect(0f,0f,native_width,native_height) ,LoadImgBack);
						     GUI.Label(new Rect  (384f,355f,512f,128f),"L O A D I N G . . ." , loadImg);
						}
						// end
						
						// GameMissionEnd
						// start 
			           if(isGameMissionEnd)
						{
						
							// Shown after the last mission is beaten. Its only exit is the main
							// menu.
							GUI.DrawTexture( new Rect(0f,139f,native_width,522f) ,GameMissionEndImg);
								
						     // Start
							if(GUI.Button( new Rect(518f,551f,244f,59f) , "", MainMenuBtn))
                            {
                                         isloading = true;
										 Time.timeScale = 1;
                                         Application.LoadLevel("MainScene_animalR");
							}
							 // End
						}
						// End

						// Warning Text
						// start
						if(is_warning)
						{
							GUI.DrawTexture( new Rect(1020f,100f,255f,99f) ,WarringImg);
						}
						// End
						
		}


}
