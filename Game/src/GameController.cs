/*
 * Runs one archery mission scene. Awake and Start read the saved mission index and archer choice,
 * then turn on the matching scenery, mission object and archer rig. Update tracks kills, player
 * power and wave pauses, and OnGUI draws the HUD and every overlay menu. Kills, hits and death
 * come in through the public methods countEnemeyDie, PowerLimit and ragdoll, which lead to the win
 * or lose screens. The overlays share boolean flags and Time.timeScale, and each button that
 * changes scene sets timeScale back to 1 before loading.
 */
using UnityEngine;
using System.Collections;

public class GameController:MonoBehaviour {

	public int limit_Mission;
	public int total_count;

	/// <summary>
	/// Each time total_count passes wave_limit, wave_limit grows by this step; with a step of 5,
	/// wave pauses start at counts 6, 11, 16 and so on.
	/// </summary>
	public int wave_increment;

	public int wave_limit;

	public float pause_timer;

	public bool wave_pause;

	public bool isspawnEnemy;

	public int hitCount = 0;
	
	private int missionVal;

	/// <summary>
	/// Kills needed to win the mission, set by MissionTarget from missionVal.
	/// </summary>
	private int Enemytarget;

	/// <summary>
	/// Starts at 20 in Start and drops by one on each PowerLimit call; in this class it only sets
	/// how much of the power bar is drawn.
	/// </summary>
	private int playerPower;

	public GameObject []EnvirmentObj;

	public GameObject []MissionArray;
	public ArcherControll player_Control1;
	public GameObject player;
	private Vector3 RagdollPosi;

	public GameObject CamBoy;
	public GameObject MoveControle;

	public Transform BoyValO;
	public Transform HitVal;

	public GUIStyle nameStyle;
	public GUIStyle name11;
	public GUIStyle PauseBtn;
	public GUIStyle MainMenuBtn;
	public GUIStyle ResumeBtn;
	public GUIStyle RestartBtn;
	public GUIStyle NextBtn;
	public GUIStyle StartBtn;
	
	public Texture targetinfoImgBack;
	
	public Texture LoadImgBack;
	public GUIStyle loadImg;

	public Texture MissionComImgBack;
	public Texture GameoverImgBack;
	
	public Texture PowerImgBack;
	public Texture PowerImg1;
	public Texture PowerImg2;
	public Texture PowerImg3;
	public Texture PowerImg4;
	public Texture PowerImg5;
	public Texture PowerImg6;
	public Texture PowerImg7;
	public Texture PowerImg8;
	public Texture PowerImg9;
	public Texture PowerImg10;
	
	public Texture PauseImgBack;
	public Texture PauseImgBack1;
	public Texture PauseImgBack2;
	public Texture GameMissionEndImg;

	public string Archer;
	
	public AudioClip ArcherHitsound;
	public AudioClip ZombiehitSound;
	public AudioClip ArrowSound;
    public AudioClip ZombieSS;

	public bool isgameOver;
	public bool isrestart;
	public bool ispause;
	public bool ispausebtn;
	public bool ismissionComp;
	public bool ismissionTarget;
	public bool isloading;
	public bool isOver;
	
	public bool SpawnStart;
	private bool isWon;
	private bool islose;
	private bool isGameMissionEnd;
	public GameObject LightArcher;
	

	/// <summary>
	/// Every GUI rect in OnGUI is laid out in this 1280x800 reference space.
	/// </summary>
	private float native_width = 1280F;
	private float native_height = 800F;

	void Awake(){
		// Awake runs before Start, so missionVal is already set when Start indexes MissionArray;
		// any index not listed below falls back to EnvirmentObj[0].
		missionVal = PlayerPrefs.GetInt("Value");
		if(missionVal==6||missionVal==11||missionVal==13||missionVal==17||missionVal==19||missionVal==24||missionVal==2)
		{
			EnvirmentObj[1].active = true;
		}
		
		else if(missionVal==8||missionVal==1||missionVal==23)
		{
			EnvirmentObj[2].active = true;
		}
		else if(missionVal==9||missionVal==15||missionVal==21)
		{
			EnvirmentObj[3].active = true;
		}
		else {
			EnvirmentObj[0].active = true;
		}
	}
	void Start(){
		
		wave_limit = wave_increment;
		hitCount = 0;
		// missionVal must be a valid index into MissionArray, or this line throws.
		MissionArray[missionVal].active = true ;
	
		limit_Mission = 6;
		
		// 1 selects "Boy1" and 2 selects "Girl1"; any other value leaves Archer as set in the
		// Inspector.
		int id = PlayerPrefs.GetInt("ArcherVal");
		if(id == 1)
		{
			Archer = "Boy1";
		}
		else if(id == 2)
		{
			Archer = "Girl1";
		}
		
		// Searches three levels deep: the child tagged Archer is switched on, its MainCamera child
		// becomes BoyValO, and that camera's Hit1 child becomes HitVal; if several match, the last
		// one found is kept.
		foreach (Transform child in MissionArray[missionVal].transform)
		{
 			if (child.tag.Equals(Archer))
			{
				child.gameObject.SetActive(true);
				foreach (Transform subChild in child)
				{
					if(subChild.tag == "MainCamera")
					{
						BoyValO = subChild;
						foreach (Transform hitObj in subChild)
						{
							if(hitObj.tag == "Hit1")
							{
								HitVal = hitObj;
							}
						}
					}
				}

			}
		}
		
		
		
		player = GameObject.FindGameObjectWithTag("Player");
		player_Control1 = player.GetComponent<ArcherControll>();
		
		// Freezes time behind the target screen; play starts only when its Start button is
		// pressed.
		MissionTarget();
		playerPower = 20;
		
		SoundVal = PlayerPrefs.GetInt("Soundoff");
		
		
	}
	public void hitSpwan(){
		HitVal.gameObject.SetActive(false);
	}
	
	public void hitSpwan12(){
		HitVal.gameObject.SetActive(true);
	}
	
	
	void Update () {
		
		
		// Escape pauses only when no other overlay is open; unlike the on-screen pause button, it
		// does not set isOver.
		if(Input.GetKeyUp(KeyCode.Escape)&& !isgameOver && !ismissionComp && !ismissionTarget && !ispause && !isloading && !isGameMissionEnd)
		{
			ControlMoveF();
			ispause = true;
			ispausebtn = true;
			Time.timeScale = 0;	
		}
		
		if(isspawnEnemy){
			
			// Checked every frame while spawning is on, so a count that jumps past the limit
			// raises it by only one step per frame.
			if (total_count > wave_limit) {
				wave_pause = true;
				pause_timer = 4f;
				wave_limit += wave_increment;
			} 
			
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
			
			// The countdown runs only while no "enemy"-tagged objects remain, and Time.deltaTime
			// is 0 at timeScale 0, so pausing stops it.
			if(wave_pause){
				if (enemies.Length == 0) {
					
					if (pause_timer > 0f) {
						pause_timer -= Time.deltaTime;
					} else {
						wave_pause = false;
					}
				}
			}
		}
		// Ends spawning for the mission once the count reaches the target plus five; with a target
		// of 6 that happens at 11. This check runs whether or not spawning is on.
		if(total_count >=Enemytarget +5 ){
			wave_pause = true;
			pause_timer = 4f;
			isspawnEnemy = false;
		}
		
	}
	
	public void ArrowSoundThrow()
	{
		// Plays only when the "Soundoff" preference is 0 and the AudioSource is idle, so a sound
		// that would overlap is dropped.
		if(SoundVal==0 && !audio.isPlaying)
        {
           audio.PlayOneShot(ArrowSound, 0.2F);
           
        }
	}
    public void ZombieSound()
    {
        if (SoundVal == 0 && !audio.isPlaying)
        {
            audio.PlayOneShot(ZombieSS, 0.2F);
          
        }
    }

	public void acherLight()
	{
	}

	/// <summary>
	/// Kill targets by index: 0–2 need 6, 3–7 need 10, 8–10 need 14, 11–15 need 18, 16–19 need 25,
	/// and 20–24 need 35. Indexes above 24 leave Enemytarget unchanged.
	/// </summary>
	public void MissionTarget(){
		if (missionVal <= 2) {
			Enemytarget = 6;
		} else if (missionVal >= 3 && missionVal <= 7) {
			Enemytarget = 10;
		} else if (missionVal >= 8 && missionVal <= 10) {
			Enemytarget = 14;
		} else if (missionVal >= 11 && missionVal <= 15) {
			Enemytarget = 18;
		
		} else if (missionVal >= 16 && missionVal <= 19) {
			Enemytarget = 25;
		} else if (missionVal >= 20 && missionVal <= 24) {
			Enemytarget = 35;
		}

		ispausebtn = true;
		ismissionTarget = true;	
		Time.timeScale = 0;	
	}
	/// <summary>
	/// Does nothing once the mission is won; islose then stops countEnemeyDie from starting
	/// Nextmission.
	/// </summary>
	public void ragdoll(){
		if(!isWon){
			StartCoroutine(Wait1());
			islose = true;
		}
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so these steps run before the game-over freeze. The archer
	/// camera is swapped for CamBoy, which is aimed at the player after 0.1 s. One second later
	/// time freezes and the failed view opens.
	/// </summary>
	public IEnumerator Wait1(){
		
		yield return new WaitForSeconds(0.1f);
		BoyValO.gameObject.SetActive(false);
		CamBoy.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		CamBoy.SendMessage("Target1",player_Control1.transform);
		
		
		ControlMoveF();
		yield return new WaitForSeconds(1.0f);
		isOver = true;	
		Time.timeScale =0;	
		isgameOver = true;
		ispausebtn = true;

		ispause = false;
		ismissionComp = false;
	}

	public void countEnemeyDie(){
		hitCount += 1;
		if(SoundVal==0 && !audio.isPlaying)
		{
			   audio.PlayOneShot(ZombiehitSound, 1.5f);			  
		}
		
		// Nextmission runs only if the player has not already lost.
		if(hitCount >= Enemytarget && !islose){
			StartCoroutine(Nextmission());
		}
		
	}
	
	/// <summary>
	/// Progress under "Misscomplete" moves forward only when the furthest unlocked mission is the
	/// one being played. With Misscomplete at 5, winning mission 5 saves 6, while winning mission 3
	/// leaves it at 5.
	/// </summary>
	private IEnumerator Nextmission(){
		
		isWon = true;
		int currmission = PlayerPrefs.GetInt("Misscomplete");
		
		if(currmission == missionVal)
			currmission +=1;
		yield return new WaitForSeconds(0.8f);
		
		// Winning mission 24 as the furthest one gives 25, which shows the end screen instead of
		// mission complete; progress is not saved on this path.
		if(currmission>=25 && missionVal>=24)
		{
			isGameMissionEnd = true;
			ControlMoveF();
			isOver = true;
			Time.timeScale = 0;
			isgameOver = false;
			ispausebtn = true;
			ispause = false;
		}
		else
		{
		ControlMoveF();
		isOver = true;
		Time.timeScale = 0;
		
		ismissionComp = true;
		isgameOver = false;
		ispausebtn = true;
		ispause = false;
		
		PlayerPrefs.SetInt("Misscomplete",currmission);
		}
	}
	
	
	
		
	/// <summary>
	/// Turns the movement controls and HitVal on together; ControlMoveF below turns both off.
	/// </summary>
	private void ControlMoveT()
	{
		MoveControle.SetActive(true);
		HitVal.gameObject.SetActive(true);
		
	}
	private void ControlMoveF()
	{
		MoveControle.SetActive(false);
	    HitVal.gameObject.SetActive(false);
	}

	
	/// <summary>
	/// The hit sound is held back for 0.5 s after it plays by isSoundd and SoundTimer, but power
	/// drops on every call.
	/// </summary>
	public void PowerLimit(){
		
		if(SoundVal==0 && !audio.isPlaying && !isSoundd)
        {
			   isSoundd = true;
           audio.PlayOneShot(ArcherHitsound, 0.5F);
           StartCoroutine(SoundTimer());
        }
		playerPower -=1;
		}
	IEnumerator SoundTimer(){
		yield return new WaitForSeconds(0.5f);
	   isSoundd = false;
		
	}
	
	private bool isSoundd;
	private int SoundVal;

	public GameObject light1;





	// put text and button 
	void OnGUI(){



		// Scales the reference layout to the real screen on each axis; at 1920x1200 both factors
		// are 1.5, and other aspect ratios stretch the layout.
		var ratio = new Vector2(Screen.width/native_width, Screen.height/native_height);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (ratio.x, ratio.y, 1));

		GUI.Label(new Rect(1070,10,10,10), "Kill: "+hitCount.ToString(),name11);

		// show power
		if(!isgameOver && !isloading && !ismissionComp){
		GUI.DrawTexture(new Rect(2,2,320,100),PowerImgBack);
		// The first segment shows while power is above 0, then one more segment for each 2 points;
		// at 7 power, segments 1–4 are drawn.
		if(playerPower>0)
		{
		GUI.DrawTexture(new Rect(2,2,40,100),PowerImg1);	//1
		}
		if(playerPower>=2)
		{
		GUI.DrawTexture(new Rect(34,2,40,100),PowerImg2);	//2
		}
		if(playerPower>=4)
		{
		GUI.DrawTexture(new Rect(67,2,40,100),PowerImg3);	//3
		}
		if(playerPower>=6)
		{
		GUI.DrawTexture(new Rect(97,2,40,100),PowerImg4);	//4
		}
		if(playerPower>=8)
		{
		GUI.DrawTexture(new Rect(127,2,40,100),PowerImg5);	//5
		}
		if(playerPower>=10)
		{
		GUI.DrawTexture(new Rect(157,2,40,100),PowerImg6);	//6
		}
		if(playerPower>=12)
		{
		GUI.DrawTexture(new Rect(187,2,40,100),PowerImg7);	//7
		}
		if(playerPower>=14)
		{
		GUI.DrawTexture(new Rect(217,2,40,100),PowerImg8);	//8
		}	
		if(playerPower>=16)
		{
		GUI.DrawTexture(new Rect(247,2,40,100),PowerImg9);	//9
		}	
		if(playerPower>=18)
		{
		GUI.DrawTexture(new Rect(277,2,40,100),PowerImg10);	//10
		}
		}		
		
		// pause button	
		if(!ispausebtn && !isloading){
		if(GUI.Button(new Rect(1200,720,80,80), string.Empty, PauseBtn))
		{
			Time.timeScale = 0;
			ispause =  true;
			ispausebtn =  true;
			isOver = true;
			ControlMoveF();	
		}
		}

		// pause btn view
		if(ispause)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),PauseImgBack1);
			GUI.DrawTexture(new Rect(340,220,600,535),PauseImgBack2);
			
		if(GUI.Button(new Rect(500,350,270,87), string.Empty,MainMenuBtn))
		{
			isloading = true;
			Time.timeScale = 1;
			Application.LoadLevel("MainScene");
			// main menu
		}

		if(GUI.Button(new Rect(500,480,270,87), string.Empty,RestartBtn))
		{
			isloading = true;
			Time.timeScale = 1;
			// Reloads the current scene by index, which restarts the mission with the same saved
			// "Value".
			Application.LoadLevel(Application.loadedLevel);
			// restart
		}

		if(GUI.Button(new Rect(500,610,270,87), string.Empty,ResumeBtn))
		{
			// Resume restores time and controls and clears the flags set by pausing.
			Time.timeScale = 1;
			ControlMoveT();
			ispause=false;
			ispausebtn= false;
			isOver = false;
		
	  
			// resume
		}
			
		}
		// failed view
	if(isgameOver){
		GUI.DrawTexture(new Rect(0,0,native_width,native_height),PauseImgBack1);
		GUI.DrawTexture(new Rect(340,220,600,535),GameoverImgBack);
			
		if(GUI.Button(new Rect(500,580,270,87), string.Empty,MainMenuBtn))
			{		
				Time.timeScale = 1;
				Application.LoadLevel("MainScene");
			// main menu
			}
		
		if(GUI.Button(new Rect(500,450,270,87), string.Empty,RestartBtn))
			{
			isloading = true;		
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
			// restart
			}

		}
		
		

		// mission complete view
		if(ismissionComp)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),PauseImgBack1);
			GUI.DrawTexture(new Rect(340,220,600,535),MissionComImgBack);
			
			
			// Saves missionVal+1 to "Value" and reloads this scene, so Awake and Start set up the
			// next mission.
			if(GUI.Button(new Rect(500,450,270,87), string.Empty,NextBtn))
			{
				isloading = true;
				missionVal += 1;
				
				PlayerPrefs.SetInt("Value",missionVal);
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
				// next mission

			}

			if(GUI.Button(new Rect(500,580,270,87), string.Empty,MainMenuBtn))   
			{
				isloading = true;
				Time.timeScale = 1;
				Application.LoadLevel("MainScene");
				// main menu
			}

			

			
		}
		
		// mission target view
		if(ismissionTarget)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),PauseImgBack1);
			GUI.DrawTexture(new Rect(340,220,600,535),targetinfoImgBack);
			
		GUI.Label(new Rect(500,230,10,10), "Target:",nameStyle);
			GUI.Label(new Rect(390,380,10,10), "You Need To Kill:  "+Enemytarget.ToString(),name11);
			

			// Starts play after the freeze that MissionTarget set in Start.
			if(GUI.Button(new Rect(500,520,270,87), string.Empty,StartBtn))
			{
				Time.timeScale = 1;
				ismissionTarget = false;
				ispausebtn = false;
		        ControlMoveT();
				// start
			}

			if(GUI.Button(new Rect(500,640,270,87), string.Empty,MainMenuBtn))   
			{
				isloading = true;
				Time.timeScale = 1;
				Application.LoadLevel("MainScene");
				// main menu
			}
			
			
		}

		// loading 
		if(isloading)
		{
			// Drawn after the other overlays in the same frame, so it covers them while the next
			// scene loads.
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),LoadImgBack);
			GUI.Label(new Rect(384,355,512,128), "L O A D I N G . . .",loadImg);

		}

		if(isGameMissionEnd)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),GameMissionEndImg);
			
			if(GUI.Button(new Rect(500,640,270,87), string.Empty,MainMenuBtn))   
			{
				isloading = true;
				Time.timeScale = 1;
				Application.LoadLevel("MainScene");
				// main menu
			}
			
			
		}
	}


}
