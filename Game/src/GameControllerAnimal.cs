/*
 * Runs one hunting mission chosen by the saved "Value" index. Awake and Start pick the
 * environment, the boy or girl archer and the mission objects, then animalTarget sets the kill
 * list and count. It also starts a 153-second countdown that ends the round at zero. Hits reported
 * through hitAiName raise EnemyVal until it reaches killLoop, which saves progress and shows the
 * completion panel. The ragdoll and timeOVER methods end the round as a loss. The shared flags
 * isOver, ispause, ispausebtn and isloading decide which overlay OnGUI draws and whether the timer
 * and the controls run; Time.timeScale is set to 0 while any panel is up.
 */
using UnityEngine;
using System.Collections;
public class GameControllerAnimal : MonoBehaviour
{
	public GUIStyle nameStyle;
	public GameObject arrowCam;

	public GameObject playerposition;
	public GameObject Girlplayerposition;
	public GameObject Boyplayerposition;

	public GameObject Player_, MoveControle;
	public GameObject Spawn_hit,Spawn_hit_boy,Spawn_hit_Girl;

	/// <summary>
	/// missionVal is the mission index read from PlayerPrefs; it selects the environment, the
	/// MissionArray entry and the target setup.
	/// </summary>
	public int checkRange, missionVal;

	public GameObject[] EnvirmentObj;
	public GameObject[] MissionArray;
	public bool isgameOver, isRestart, Stopanimation, isrestart, ispause, ispausebtn, ismissionComp, ismissionTarget, isloading,isOver,SpawnStart,diffAnimal,isGameMissionEnd;
	public float time_t;
	public GUIStyle name11, PauseBtn, MainMenuBtn, ResumeBtn, RestartBtn, NextBtn, StartBtn;
	public Texture targetinfoImgBack,targetinfoImgBackBoy,targetinfoImgBackGirl, LoadImgBack, PauseImgBack1,scoreImg,TimeImg;
	public GUIStyle loadImg;
	public Texture MissionComImgBack, GameoverImgBack,GameMissionEndImg;
	public string[] targetArr;
	public string targetAnimalName;

	/// <summary>
	/// EnemyVal counts the valid kills so far, and killLoop is the number of kills the mission
	/// needs.
	/// </summary>
	public int ValueKill, killLoop, EnemyVal;
	/// <summary>
	/// These hold the remaining time split into whole minutes and seconds for the clock label.
	/// </summary>
	float durationR, secs, min;
	/// <summary>
	/// A stored value of 0 means sound is on; the clips play only in that case.
	/// </summary>
	int SoundVal;
	bool isWon = false;

	/// <summary>
	/// All OnGUI rectangles are laid out for this 1280x800 reference size and are scaled to the
	/// real screen.
	/// </summary>
	float native_width = 1280f;
	float native_height = 800f;
	public int button_width, button_height;
	public AudioClip ArcherHitsound;
	public AudioClip ArrowSound;
	void Awake ()
	{
		// PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh install starts at
		// mission 0.
		missionVal = PlayerPrefs.GetInt ("Value");

		// The missions listed here use environment slot 1, and the next list uses slot 2. Every
		// other mission uses slot 0; for example, mission 3 falls through to slot 0.
		if (missionVal == 0 || missionVal == 4 || missionVal == 20 || missionVal == 24 || missionVal == 6 || missionVal == 9 || missionVal == 13 || missionVal == 16 || missionVal == 19) {
			EnvirmentObj [1].active = true;
		} else if (missionVal == 2 || missionVal == 5 || missionVal == 8 || missionVal == 11 || missionVal == 17 || missionVal == 14 || missionVal == 22) {
			EnvirmentObj [2].active = true;
		} else {
			EnvirmentObj [0].active = true;
		}

		isOver = false;

	}

	void Start ()
	{
		isRestart = true;
		isWon = false;

		// A stored ArcherVal of 1 selects the boy. Any other value selects the girl, swapping the
		// player object, the hit spawner and the target panel background together.
		int BoyGirlVal = PlayerPrefs.GetInt ("ArcherVal");

		if (BoyGirlVal == 1) {
			Boyplayerposition.SetActive (true);
			playerposition = Boyplayerposition;
			Spawn_hit = Spawn_hit_boy;
			targetinfoImgBack=targetinfoImgBackBoy;
		
		} else {
			Girlplayerposition.SetActive (true);
			playerposition = Girlplayerposition;
			Spawn_hit = Spawn_hit_Girl;
			targetinfoImgBack=targetinfoImgBackGirl;

		}

		// MissionArray needs an entry at index missionVal, or this line throws.
		MissionArray [missionVal].active = true;

		playerposition.SetActive (true);
		
		Player_ = GameObject.FindGameObjectWithTag ("playerPosi");
		// The chosen archer is moved to the object tagged "playerPosi".
		playerposition.transform.position = Player_.transform.position;

		// The time limit is 153 seconds, which the clock shows as 02:33.
		time_t = 153;
		isloading = true;

		animalTarget ();
		SoundVal = PlayerPrefs.GetInt ("Soundoff");

	}
	void Update ()
	{
		// Escape toggles pause only when no other panel or the loading screen is showing. Resuming
		// re-enables the controls and the timer.
		if (Input.GetKeyUp (KeyCode.Escape)  && !isgameOver && !ismissionComp && !ismissionTarget && !isloading && !isGameMissionEnd) {
			if (!ispause) {
				ispause = true;
				ispausebtn=true;
				Time.timeScale = 0;
			} else {
				ispause = false;
				ispausebtn=false;
				isOver=false;
				ControlMoveT();
				Time.timeScale = 1;
			}	
		}
		if (isgameOver) {
			return;
		}
		// The isOver flag makes timeOVER fire only once. It also freezes the countdown while
		// paused or after the round ends.
		if (time_t <= 0 && !isOver) {
			isOver = true;
			secs=0;
			min=0;
			timeOVER ();
			return;
		} else if (!isOver) {
			time_t -= Time.deltaTime;
			
			// For example, time_t = 75.4 rounds to 75, giving min = 1 and secs = 15, which shows
			// as "01:15".
			durationR = Mathf.RoundToInt(time_t);
			min = Mathf.Floor (durationR / 60); 
			secs = durationR % 60;
			
			secs = Mathf.RoundToInt (secs);
			min = Mathf.RoundToInt (min);
		}

	}

	public void stopanim ()
	{
		Stopanimation = true;
	}
	/// <summary>
	/// For mixed-species missions (diffAnimal), targetArr is filled with the exact clone names that
	/// hitAiName must match, and killLoop slots are checked. For single-species missions only the
	/// count matters, so any reported hit counts. Every branch ends by starting the intro
	/// coroutine.
	/// </summary>
	public void animalTarget ()
	{
		if (missionVal == 8) {
			targetArr [0] = "BEAR_1_(Clone)";
			targetArr [1] = "RHINOCEROS_1_(Clone)";
			targetArr [2] = "RHINOCEROS_1_(Clone)";
			targetArr [3] = "RHINOCEROS_1_(Clone)";
			targetAnimalName = "1 BEAR, 3 RHINOCEROS";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 9) {
			targetArr [0] = "RABBIT_1_(Clone)";
			targetArr [1] = "RABBIT_1_(Clone)";
			targetArr [2] = "RABBIT_1_(Clone)";
			targetArr [3] = "BOAR_1(Clone)";
			targetAnimalName = "1 BOAR, 3 RABBIT";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 10) {
			targetArr [0] = "SHEEP_1_(Clone)";
			targetArr [1] = "SHEEP_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "STAG_1_(Clone)";
			targetAnimalName = "2 SHEEP, 2 STAG";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 11) {
			targetArr [0] = "ELEPHANT_1_(Clone)";
			targetArr [1] = "ELEPHANT_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "STAG_1_(Clone)";
			targetAnimalName = "2 ELEPHANT, 2 STAG";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 12) {
			targetArr [0] = "BEAR_1_(Clone)";
			targetArr [1] = "BEAR_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "STAG_1_(Clone)";
			targetAnimalName = "2 STAG, 2 BEAR";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 13) {
			targetArr [0] = "FOX_1_(Clone)";
			targetArr [1] = "FOX_1_(Clone)";
			targetArr [2] = "HIPPOPOTAMUS_1_(Clone)";
			targetArr [3] = "HIPPOPOTAMUS_1_(Clone)";
			targetArr [4] = "HIPPOPOTAMUS_1_(Clone)";
			targetAnimalName = "2 FOX, 2 HIPPOPOTAMUS";
			killLoop = 5;
			diffAnimal=true;
		
		} else if (missionVal == 14) {
			targetArr [0] = "ELEPHANT_1_(Clone)";
			targetArr [1] = "STAG_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "STAG_1_(Clone)";
			targetArr [4] = "STAG_1_(Clone)";
			targetAnimalName = "1 ELEPHANT, 4 STAG";
			killLoop = 5;
			diffAnimal=true;
		
		} else if (missionVal == 15) {
			targetArr [0] = "BEAR_1_(Clone)";
			targetArr [1] = "STAG_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "SHEEP_1_(Clone)";
			targetAnimalName = "1 SHEEP, 1 BEAR, 2 STAG";
			killLoop = 4;
			diffAnimal=true;
		
		} else if (missionVal == 16) {
			targetArr [0] = "FOX_1_(Clone)";
			targetArr [1] = "FOX_1_(Clone)";
			targetArr [2] = "ZEBRA_1_(Clone)";
			targetArr [3] = "ZEBRA_1_(Clone)";
			targetArr [4] = "ZEBRA_1_(Clone)";
			targetAnimalName = "2 FOX, 3 ZEBRA";
			killLoop = 5;
			diffAnimal=true;
		
		} else if (missionVal == 17) {
			targetArr [0] = "RHINOCEROS_1_(Clone)";
			targetArr [1] = "RHINOCEROS_1_(Clone)";
			targetArr [2] = "STAG_1_(Clone)";
			targetArr [3] = "STAG_1_(Clone)";
			targetArr [4] = "STAG_1_(Clone)";
			targetArr [5] = "STAG_1_(Clone)";
			targetAnimalName = "2 RHINOCEROS, 4 STAG";
			killLoop = 6;
			diffAnimal=true;
		
		} else if (missionVal == 19) {
			targetArr [0] = "RABBIT_1_(Clone)";
			targetArr [1] = "RABBIT_1_(Clone)";
			targetArr [2] = "FOX_1_(Clone)";
			targetArr [3] = "ZEBRA_1_(Clone)";
			targetArr [4] = "ZEBRA_1_(Clone)";
			targetAnimalName = "1 FOX, 2 ZEBRA, 2 RABBIT";
			killLoop = 5;
			diffAnimal=true;
		
		
		} else if (missionVal == 0) {
			targetAnimalName = "3 BOAR";
			killLoop = 3;
			diffAnimal=false;
		
		} else if (missionVal == 1) {
			targetAnimalName = "3 BEAR";
			killLoop = 3;
			diffAnimal=false;
		
		} else if (missionVal == 2) {
			targetAnimalName = "4 RHINOCEROS";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 3) {
			targetAnimalName = "3 SHEEP";
			killLoop = 3;
			diffAnimal=false;
		
		} else if (missionVal == 4) {
			targetAnimalName = "4 ZEBRA";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 5) {
			targetAnimalName = "4 STAG";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 6) {
			targetAnimalName = "4 RABBIT";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 7) {
			targetAnimalName = "4 STAG";
			killLoop = 4;
			diffAnimal=false;
		} else if (missionVal == 20) {
			targetAnimalName = "4 LION also safe your self";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 21) {
			targetAnimalName = " 4 WOLF also safe your self";
			killLoop = 4;
			diffAnimal=false;
		
		} else if (missionVal == 22) {
			targetAnimalName = "5 ELEPHANT also safe your self";
			killLoop = 5;
			diffAnimal=false;
		
		} else if (missionVal == 23) {
			targetAnimalName = "8 WOLF  also safe your self";
			killLoop = 8;
			diffAnimal=false;
		
		} else if (missionVal == 24) {
			targetAnimalName = "12 LION  also safe your self";
			killLoop = 12;
			diffAnimal=false;
		
		}
		StartCoroutine (start_Mission ());
	}

	IEnumerator start_Mission ()
	{
		// WaitForSeconds uses scaled time. After 2.5 seconds the target panel appears and the game
		// freezes until the Start button is pressed.
		yield return new WaitForSeconds (2.5f);
		ismissionTarget = true;
		Time.timeScale = 0;
		ispausebtn = true;
		isloading = false;
	}
	

	/// <summary>
	/// In mixed missions, the first unused slot among the first killLoop entries whose name matches
	/// aIname is counted. That slot is then overwritten with "aa" so it cannot match again, and a
	/// name not on the list adds nothing. For example, in mission 9, three rabbit hits and then a
	/// boar hit bring EnemyVal to 4, which equals killLoop.
	/// </summary>
	public void hitAiName (string aIname)
	{
		if (diffAnimal) {
		
			for (int i = 0; i < killLoop; i++) {
				if (targetArr [i] == aIname) {
					EnemyVal++;
					Debug.Log ("name::=" + targetArr [i] + "val==:" + EnemyVal);
					targetArr [i] = "aa";
					break;
				}
			}
		} else if (!diffAnimal) {
			EnemyVal++;
		}
		// The check is an equality, so the win coroutine starts at the moment the count reaches
		// killLoop.
		if (EnemyVal == killLoop) {
			StartCoroutine (Nextmission ());
		}
	}

	/// <summary>
	/// isWon is set at once so that a later ragdoll call cannot turn the win into a loss. Progress
	/// advances only when the player finishes their highest unlocked mission. For example, with
	/// Misscomplete 5 and missionVal 5, the value 6 is saved, but replaying mission 2 leaves it at
	/// 5.
	/// </summary>
	IEnumerator Nextmission ()
	{
		isWon = true;

		int currmission = PlayerPrefs.GetInt ("Misscomplete");
		if (currmission == missionVal) {
			currmission = currmission + 1;
		}
		yield return new WaitForSeconds (1.1f);

		// Reaching 25 shows the final end panel instead of the mission-complete panel, and no
		// progress is saved on that path.
		if (currmission >= 25) {
			isGameMissionEnd = true;
			ControlMoveF ();
			isOver = true;
			Time.timeScale = 0;
			isgameOver = false;
			ispausebtn = true;
			ispause = false;
		} else {
			ControlMoveF ();
			isOver = true;
			Time.timeScale = 0;
			ismissionComp = true;
			isgameOver = false;
			ispausebtn = true;
			ispause = false;

			PlayerPrefs.SetInt ("Misscomplete", currmission);
		}

	}
	/// <summary>
	/// Ends the round as a loss: it hides the controls, freezes time and brings up the game-over
	/// panel through isgameOver.
	/// </summary>
	public void timeOVER ()
	{
		isOver = true;
		ControlMoveF ();
		Time.timeScale = 0;
		isgameOver = true;
		ispausebtn = true;
		ispause = false;
		ismissionComp = false;
	}
	/// <summary>
	/// Called when the player is struck. It is ignored after a win; otherwise it stops the timer
	/// and disables the controls at once, then shows game over 1.5 seconds later. The hit sound
	/// plays only if sound is on and the source is idle.
	/// </summary>
	public void ragdoll ()
	{
		if (!isWon) {
			isOver = true;
			
			if (SoundVal == 0 && !audio.isPlaying) {
				audio.PlayOneShot(ArcherHitsound, 0.2f);
			}
			
			Debug.Log ("pakistan123");
			ControlMoveF ();
			StartCoroutine (Wait1());
		}

	}
	public IEnumerator Wait1 ()
	{

		yield return new WaitForSeconds (1.5f);
		timeOVER ();
	}
	/// <summary>
	/// The movement controls and the hit spawner are always switched on and off together.
	/// </summary>
	void ControlMoveT ()
	{
		MoveControle.SetActive (true);
		Spawn_hit.gameObject.SetActive (true);
	}
	void ControlMoveF ()
	{
		MoveControle.SetActive (false);
		Spawn_hit.gameObject.SetActive (false);
	}

	public void ArrowSoundThrow ()
	{
		if (SoundVal == 0 && !audio.isPlaying) {
			
			audio.PlayOneShot(ArrowSound, 0.2f);
		}

	}
	/// <summary>
	/// GUI.matrix scales every rectangle from the 1280x800 layout to the real screen. For example,
	/// on a 1920x1200 screen both axes scale by 1.5.
	/// </summary>
	void OnGUI ()
	{
		Vector2 resizeRatio = new Vector2 (Screen.width / native_width, Screen.height / native_height);	
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1.0f));

		GUI.DrawTexture(new Rect(20,26,255,80),scoreImg);		

		GUI.Label(new Rect(190.66667f,56.969696f,10,10),string.Empty+EnemyVal.ToString()+"/"+killLoop.ToString(),nameStyle);
		
		
		GUI.DrawTexture(new Rect(1000,26,255,80),TimeImg);
		// Seconds below 10 get a leading zero. Minutes always get one, which suits the 153-second
		// limit.
		if(secs<10)
			GUI.Label(new Rect(1163.6364f,56.969696f,10,10),"0"+min.ToString()+":0"+secs.ToString(),nameStyle);
		else
			GUI.Label(new Rect(1163.6364f,56.969696f,10,10),"0"+min.ToString()+":"+secs.ToString(),nameStyle);
		
		
		// The pause button appears only when no panel is open and nothing is loading. Pausing also
		// sets isOver so the countdown stops.
		if (!ispausebtn && !isloading) {
		if (GUI.Button (new Rect (1180, 114, 80, 80), string.Empty, PauseBtn)) {
				Time.timeScale = 0;
				ispause = true;
				ispausebtn=true;
				isOver=true;
				ControlMoveF();
			}
		}
		if (ispause) {
			GUI.DrawTexture (new Rect (255, 220, 771, 360), PauseImgBack1);
			
			

			if (GUI.Button (new Rect (473, 403, 95, 95), string.Empty, MainMenuBtn)) {
				isloading=true;
				// Time.timeScale is global and survives a scene load, so it is reset to 1 before
				// the next level loads.
				Time.timeScale = 1;
				Application.LoadLevel ("MainScene_animal");
				
			}
			if (GUI.Button (new Rect (603, 403, 95, 95), string.Empty, RestartBtn)) {
				isloading=true;
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (723, 403, 95, 95), string.Empty, ResumeBtn)) {
				Time.timeScale = 1;
				ControlMoveT();
				ispause = false;
				ispausebtn=false;
				isOver=false;
			}
		}
		if (isgameOver) {
			GUI.DrawTexture (new Rect (255, 220, 771, 360), GameoverImgBack);
			if (GUI.Button (new Rect (503, 403, 95, 95), string.Empty, MainMenuBtn)) {
				Time.timeScale = 1;
				Application.LoadLevel ("MainScene_animal");
				
			}
			if (GUI.Button (new Rect (673, 403, 95, 95), string.Empty, RestartBtn)) {
				isloading=true;
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		if (ismissionComp) {
			
			GUI.DrawTexture (new Rect (255, 220, 771, 360), MissionComImgBack);
			// Next stores missionVal+1 as "Value" and reloads this scene, so Awake and Start set
			// up the following mission.
			if (GUI.Button (new Rect (673, 403, 95, 95), string.Empty, NextBtn)) {
				isloading=true;
				missionVal=missionVal+1;
				PlayerPrefs.SetInt("Value",missionVal);
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button (new Rect (493, 403, 95, 95), string.Empty, MainMenuBtn)) {
				isloading=true;
				Time.timeScale = 1;

				Application.LoadLevel ("MainScene_animal");
				
			}
		}
		if (ismissionTarget) {
			GUI.DrawTexture (new Rect (384, 201, 512, 338), targetinfoImgBack);
			GUI.Label (new Rect (640, 490, 10, 10), "Kill " + targetAnimalName, name11);

			// Start unfreezes time, closes the target panel and enables the controls and the pause
			// button.
			if (GUI.Button (new Rect (534, 526, 212, 78), string.Empty, StartBtn)) {
				Time.timeScale = 1;
				ismissionTarget = false;
				ispausebtn = false;
				ControlMoveT();
			}
		}
		// The loading screen is drawn after the other panels, so it covers them.
		if (isloading) {
			GUI.DrawTexture (new Rect (0, 0, native_width, native_height), LoadImgBack);
			GUI.Label (new Rect (384, 355, 512, 128), "L O A D I N G . . .", loadImg);
		}
		if (isGameMissionEnd) {
			
			GUI.DrawTexture (new Rect (255, 220, 771, 360), GameMissionEndImg);
			if (GUI.Button (new Rect (593, 467, 95, 95), string.Empty, MainMenuBtn)) {
				isloading=true;
				Time.timeScale = 1;
				
				Application.LoadLevel ("MainScene_animal");
				
			}
		}
	}
	public void countEnemeyDie ()
	{
		checkRange = 1;
	}
	/// <summary>
	/// These calls rely on the arrowCam object having components with CamValStart and CamValHit;
	/// SendMessage logs an error when no receiver exists.
	/// </summary>
	public void CamStart ()
	{
		arrowCam.SendMessage ("CamValStart");
	}
	public void Camhit ()
	{
		arrowCam.SendMessage ("CamValHit");
	}

}
