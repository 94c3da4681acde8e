/*
 * Drives the menu scene and the hunt scene through the Game and Host helpers, then checks what the
 * GUI drew, which objects exist and which PlayerPrefs were saved. Each test starts from Game.Start
 * or from the Menu and Hunt helpers below. It then presses drawn buttons, sends messages to the
 * Controller or Animal objects, and lets time pass with Host.Wait before asserting. Shows and
 * Clock read only the latest frame's drawing, so most presses are followed by a wait of Host.step.
 * All tests share the static Host state, which is why the assembly-level CollectionBehavior turns
 * parallel runs off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuAndHuntTests
{
	/// <summary>
	/// Opens the hunt at mission index value, with done saved as Misscomplete. It waits 1.6 seconds
	/// before pressing StartBtn, because Press asserts the button was drawn in the last frame.
	/// </summary>
	static void Hunt (int value, int done = 0)
	{
		Game.Start ("Fps_AnimalHun", ("value", value), ("Misscomplete", done));
		Host.Wait (1.6f);
		Game.Press ("StartBtn");
		Host.Wait (Host.step);
	}

	/// <summary>
	/// Each part is sent as the hit name before Ai_Ragdoll, so the controller judges that shot by
	/// that part; several parts make several shots in order.
	/// </summary>
	static void Shoot (params string[] parts)
	{
		foreach (string part in parts)
		{
			Game.Send ("Controller", "hitAiName", part);
			Game.Send ("Controller", "Ai_Ragdoll");
		}
	}

	/// <summary>
	/// The countdown is the last item drawn at x 1207, read as text such as 02:33. Enumerable.Last
	/// throws if nothing was drawn there.
	/// </summary>
	static string Clock ()
	{
		return Host.drawn.Last (item => item.rect.x == 1207).text;
	}

	/// <summary>
	/// Escape goes through the keyboard and any other name is pressed as a drawn button, so the
	/// pause tests can mix both.
	/// </summary>
	static void Use (string control)
	{
		if (control == "Escape")
			Host.Key (control);
		else
			Game.Press (control);
	}

	/// <summary>
	/// screens is how many of StartBtn, SelectBtn, SelectBtn get pressed: 0 stays on the title, 1
	/// reaches the mission list, 2 the gun screen, 3 the sensitivity screen.
	/// </summary>
	static void Menu (int screens, params (string key, int value)[] prefs)
	{
		Game.Start ("MainScene_animalR", prefs);
		foreach (string button in new[] { "StartBtn", "SelectBtn", "SelectBtn" }.Take (screens))
			Game.Press (button);
		Host.Wait (Host.step);
	}

	[Fact]
	public void TitleShowsCashAsksBannerTogglesSoundOpensHelpAndAsksToQuit ()
	{
		Menu (0, ("reward", 700));
		AudioSource music = Game.Get<AudioSource> ("MainMenu");
		Assert.True (Game.Shows ("700") && Game.Logged ("Ad request: banner (no ad shown)") && music.isPlaying);
		// The sound button swaps to its Off style, so the second press uses SoundBtnOff. Each
		// press flips the music and saves Soundoff as 1 or 0.
		Game.Press ("SoundBtn");
		Assert.True (!music.isPlaying && PlayerPrefs.GetInt ("Soundoff") == 1);
		Game.Press ("SoundBtnOff");
		Assert.True (music.isPlaying && PlayerPrefs.GetInt ("Soundoff") == 0);
		Game.Press ("HowplayBtn");
		Assert.True (Game.Shows ("HelpImgBack"));
		// A click at the screen middle closes help back to the title, W31, and Escape closes it
		// the same way.
		Host.Click (640, 400);
		Assert.True (Game.Shows ("W31") && !Game.Shows ("HelpImgBack"));
		Game.Press ("HowplayBtn");
		Host.Key ("Escape");
		Assert.True (Game.Shows ("W31") && !Game.Shows ("HelpImgBack"));
		// Escape on the title asks to quit instead. No returns with timeScale at 1 after a step,
		// and Yes sets Host.quit.
		Host.Key ("Escape");
		Assert.True (Game.Shows ("sureBack") && !Game.Shows ("W31"));
		Game.Press ("Noimg");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("W31") && Time.timeScale == 1);
		Host.Key ("Escape");
		Game.Press ("Yesimg");
		Assert.True (Host.quit);
	}

	[Fact]
	public void MissionsWalkShowTheUnlockedLockTheRestAndSelectOpensGuns ()
	{
		// Misscomplete 1 unlocks the first two missions, so the list opens on Mission # 1 with no
		// previous button.
		Menu (1, ("Misscomplete", 1));
		Assert.True (Game.Shows ("Mission # 1") && !Game.Shows ("Prebtn"));
		Game.Press ("Nextbtn");
		Game.Press ("Nextbtn");
		Host.Wait (Host.step);
		// Mission # 3 lies past Misscomplete, so it shows LOCKED and hides both the select button
		// and the reward.
		Assert.True (Game.Shows ("Mission # 3") && Game.Shows ("LOCKED") && !Game.Shows ("SelectBtn") && !Game.Shows ("Reward : 100"));
		Game.Press ("Prebtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("Animals : One Bear.") && Game.Shows ("Target : BODY Shot.") && Game.Shows ("Reward : 100") && !Game.Shows ("LOCKED"));
		// Selecting Mission # 2 saves value 1, its zero-based index, and opens the gun screen.
		Game.Press ("SelectBtn");
		Assert.True (PlayerPrefs.GetInt ("value") == 1 && Game.Shows ("selectgunImg"));
		// backBtn and Escape both leave the gun screen on the same mission.
		Game.Press ("backBtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("Mission # 2") && !Game.Shows ("selectgunImg"));
		Game.Press ("SelectBtn");
		Host.Key ("Escape");
		Assert.True (Game.Shows ("Mission # 2") && !Game.Shows ("selectgunImg"));
		Host.Key ("Escape");
		Assert.True (Game.Shows ("W31"));
		Game.Press ("StartBtn");
		Game.Press ("backBtn");
		Host.Wait (Host.step);
		Assert.False (Game.Shows ("selectBackImg"));
	}

	// With 600 cash
	[Fact]
	public void GunBuyTakesItsPriceUnlocksItAndSelectGunSavesIt ()
	{
		// With 600 cash, the M24 at 500 leaves 100 and removes its lock. The M21 at 1300 then
		// fails, leaving reward 100 and gunM21 0.
		Menu (2, ("reward", 600));
		Game.Press ("Nextbtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("M24gunImg") && Game.Shows ("M24gunLock") && Game.Shows ("Buybtn"));
		Game.Press ("Buybtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("100") && !Game.Shows ("M24gunLock") && PlayerPrefs.GetInt ("gunM24") == 1);
		Game.Press ("Nextbtn");
		Game.Press ("Buybtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("M21gunLock") && Game.Shows ("100") && PlayerPrefs.GetInt ("reward") == 100 && PlayerPrefs.GetInt ("gunM21") == 0);
		Game.Press ("Prebtn");
		// On the bought M24, SelectGunbtn saves Gun_Val 1 and swaps to the Selectedgunbtn style.
		Game.Press ("SelectGunbtn");
		Host.Wait (Host.step);
		Assert.True (PlayerPrefs.GetInt ("Gun_Val") == 1 && Game.Shows ("Selectedgunbtn"));
	}

	[Theory]
	[InlineData (1, 500, "gunM24", "M24gunLock")]
	[InlineData (2, 1300, "gunM21", "M21gunLock")]
	[InlineData (3, 5000, "barret", "BarretgunLock")]
	[InlineData (4, 20000, "L961", "L96A1gunLock")]
	public void GunSellsOnlyForItsWholePrice (int gun, int price, string key, string lockImg)
	{
		// Each gun is tried one short of its price and then at it. For the M24, 499 keeps 499
		// cash, gunM24 0 and the lock, while 500 leaves 0, saves 1 and hides the lock.
		foreach (int cash in new[] { price - 1, price })
		{
			Menu (2, ("reward", cash));
			for (int i = 0; i < gun; i++)
				Game.Press ("Nextbtn");
			Game.Press ("Buybtn");
			Host.Wait (Host.step);
			Assert.Equal (cash == price ? 0 : cash, PlayerPrefs.GetInt ("reward"));
			Assert.Equal (cash == price ? 1 : 0, PlayerPrefs.GetInt (key));
			Assert.Equal (cash < price, Game.Shows (lockImg));
		}
	}

	[Fact]
	public void EachMissionUnlocksOnceMisscompleteReachesItsIndex ()
	{
		// For each saved count, mission i+1 is selectable when i <= done and LOCKED otherwise.
		// With done 3, Missions 1 to 4 open and 5 onward lock; only the 30th lacks Nextbtn.
		for (int done = 0; done < 30; done++)
		{
			Menu (1, ("Misscomplete", done));
			for (int i = 0; i < 30; i++)
			{
				Assert.True (Game.Shows ("Mission # " + (i + 1)));
				Assert.Equal (i > done, Game.Shows ("LOCKED"));
				Assert.Equal (i <= done, Game.Shows ("SelectBtn"));
				Assert.Equal (i < 29, Game.Shows ("Nextbtn"));
				if (i < 29)
					Game.Press ("Nextbtn");
				Host.Wait (Host.step);
			}
		}
	}

	[Fact]
	public void SensitivitySliderDrivesBarAndPlayerAndOkStartsTheHuntWithIt ()
	{
		// The sensitivity screen swaps MainCam for SenstivityCam, and Escape reverses that.
		Menu (3);
		Assert.True (Host.Find ("Progress_bar") && Host.Find ("SenstivityCam") && !Host.Find ("MainCam"));
		Host.Key ("Escape");
		Assert.True (Game.Shows ("W31") && !Host.Find ("Progress_bar") && Host.Find ("MainCam"));
		Game.Press ("StartBtn");
		Game.Press ("SelectBtn");
		Game.Press ("SelectBtn");
		// A click at x 639.5, y 730 must set _Progress to 0.4 and sensitivityY to 4.05, to three
		// places.
		Host.Click (639.5f, 730);
		Assert.Equal (0.4f, Game.Get<Renderer> ("Progress_bar_Val").material.GetFloat ("_Progress"));
		Assert.Equal (4.05f, Game.Get<FPSController> ("player_1").sensitivityY, 3);
		// After okBtn, both the saved senstivityValue and the hunt's Player_ read 4.05.
		Game.Press ("okBtn");
		Host.Wait (0.1f);
		Assert.Equal (4.05f, PlayerPrefs.GetFloat ("senstivityValue"), 3);
		Assert.Equal (4.05f, Game.Get<FPSController> ("Player_").sensitivityX, 3);
	}

	// playerPosi is moved off the player's spot before the first frame.
	[Fact]
	public void HuntSetsMissionOfValueLoadsThenShowsObjectiveThenControls ()
	{
		// Game.Start is avoided here because playerPosi must move between the load and the first
		// frame.
		Host.Reset ();
		Scenes.Register ();
		PlayerPrefs.SetInt ("value", 2);
		Host.Load ("Fps_AnimalHun");
		Host.Find ("playerPosi").transform.position = new Vector3 (3, 0, 4);
		Host.Frame (Host.step);
		// Value 2 keeps only the index-2 environment and mission set.
		Assert.True (Host.Find ("EnvirmentObj2") && !Host.Find ("EnvirmentObj0") && Host.Find ("MissionArray2") && !Host.Find ("MissionArray0"));
		Assert.Equal (0, Vector3.Distance (new Vector3 (3, 0, 4), Host.Find ("Player_").transform.position), 3);
		// Loading shows until about 1.46 s and the objective from about 1.52 s to past 4.42 s. By
		// 4.62 s the joystick and ControleCNC have replaced it.
		Host.Wait (1.46f);
		Assert.True (Game.Shows ("LoadImgBack") && !Game.Shows ("Kill One Boar."));
		Host.Wait (0.06f);
		Assert.True (Game.Shows ("Kill One Boar.") && !Game.Shows ("LoadImgBack") && !Game.Shows ("joystickImg") && !Host.Find ("ControleCNC"));
		Host.Wait (2.9f);
		Assert.True (Game.Shows ("Kill One Boar."));
		Host.Wait (0.2f);
		Assert.True (!Game.Shows ("Kill One Boar.") && Game.Shows ("joystickImg") && Host.Find ("ControleCNC"));
	}

	[Fact]
	public void CountdownShowsEachSecondFrom0233To0000ThenTimeOver ()
	{
		Game.Start ("Fps_AnimalHun", ("value", 8));
		string shown = "";
		// A clock text is appended only when it differs from the last one, giving one entry per
		// shown second, for at most 8000 steps.
		for (int n = 0; n < 8000 && !Game.Shows ("Time Over"); n++, Host.Wait (Host.step))
			if (!shown.EndsWith (Clock ()))
				shown += " " + Clock ();
		// Seconds run from 153 down to 0 as minutes:seconds, so 153 gives 02:33 and 60 gives
		// 01:00.
		Assert.Equal (string.Concat (Enumerable.Range (0, 154).Reverse ().Select (s => $" {s / 60:00}:{s % 60:00}")), shown);
		Assert.True (Game.Shows ("GameoverImgBack") && Game.Logged ("Ad request: video (no ad shown)"));
	}

	// Value 5 asks for a head shot
	[Fact]
	public void HeadShotShowsLabelAndCountThenPaysAndAdvancesMissions ()
	{
		Hunt (5, 5);
		Shoot ("head");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("Head Shot") && Game.Shows ("1/1"));
		// After the head shot wins mission 5, reward reads 250 and Misscomplete moves from 5 to 6.
		Host.Wait (1.2f);
		Assert.True (Game.Shows ("MissionComImgBack") && Game.Shows ("Cash Reward = 250") && Game.Logged ("Ad request: interstitial (no ad shown)"));
		Assert.Equal (250, PlayerPrefs.GetInt ("reward"));
		Assert.Equal (6, PlayerPrefs.GetInt ("Misscomplete"));
	}

	[Theory]
	[InlineData (0, "lung", "Cash Reward = 50")]
	[InlineData (5, "lung", "Wrong Shot")]
	[InlineData (7, "EnemyBody head", "Cash Reward = 350")]
	[InlineData (7, "EnemyBody heart", "Wrong Shot")]
	[InlineData (9, "lung EnemyBody head", "Cash Reward = 400")]
	[InlineData (13, "head lung", "Cash Reward = 1200")]
	[InlineData (13, "lung lung", "Wrong Shot")]
	[InlineData (16, "EnemyBody head EnemyBody", "Wrong Shot")]
	[InlineData (17, "EnemyBody lung", "Wrong Shot")]
	[InlineData (27, "lung heart lung", "Cash Reward = 9000")]
	[InlineData (28, "heart lung", "Wrong Shot")]
	[InlineData (3, "head EnemyBody", "Wrong Gun", true)]
	public void EachShotIsJudgedByTheMissionsSlots (int value, string shots, string result, bool wrongGun = false)
	{
		// Hunt leaves Misscomplete at 0, so it rises to 1 only when mission 0 is won.
		Hunt (value);
		// Setting wrong_Gun on the component makes the shots end as Wrong Gun.
		Game.Get<Game_Controler> ("Controller").wrong_Gun = wrongGun;
		Shoot (shots.Split (' '));
		Host.Wait (1.2f);
		string last = shots.Split (' ').Last ();
		// The label comes from the last part: EnemyBody shows Body Shot and lung shows Lung Shot.
		Assert.True (Game.Shows (result) && Game.Shows (last == "EnemyBody" ? "Body Shot" : char.ToUpper (last[0]) + last.Substring (1) + " Shot"));
		Assert.Equal (value == 0 ? 1 : 0, PlayerPrefs.GetInt ("Misscomplete"));
	}

	[Fact]
	public void WinningThe29thUnlocksThe30thWhoseWinShowsTheEnd ()
	{
		// Two heart shots win mission 28 and raise Misscomplete to 29, which unlocks Mission # 30.
		Hunt (28, 28);
		Shoot ("heart", "heart");
		Host.Wait (1.2f);
		Assert.Equal (29, PlayerPrefs.GetInt ("Misscomplete"));
		Game.Press ("NextBtn");
		Host.Wait (1.6f);
		Game.Press ("StartBtn");
		Shoot ("heart", "heart", "heart");
		Host.Wait (1.2f);
		Assert.True (Game.Shows ("GameMissionEndImg") && PlayerPrefs.GetInt ("reward") == 10000);
		Game.Press ("MainMenuBtn");
		Host.Wait (Host.step);
		Game.Press ("StartBtn");
		// Back in the menu, 29 Nexts from Mission # 1 reach Mission # 30.
		for (int i = 0; i < 29; i++)
			Game.Press ("Nextbtn");
		Host.Wait (Host.step);
		Assert.True (Game.Shows ("Mission # 30") && Game.Shows ("SelectBtn"));
	}

	// Value 3 wants two kills
	[Fact]
	public void AnEscapeAfterAKillEndsTheMissionAsTargetMiss ()
	{
		Hunt (3);
		Shoot ("head");
		// The animal is still there at 20 s and gone by 30 s, ending the mission as Target Miss.
		Host.Wait (20);
		Assert.True (Host.Find ("Animal") && Game.Shows ("1/2") && !Game.Shows ("GameoverImgBack"));
		Host.Wait (10);
		Assert.True (!Host.Find ("Animal") && Game.Shows ("Target Miss") && Game.Shows ("GameoverImgBack"));
	}

	[Fact]
	public void PauseShowsCashAndStopsControlsAndClockUntilResumed ()
	{
		Game.Start ("Fps_AnimalHun", ("reward", 321));
		Host.Wait (4.6f);
		// The three pairs cover Escape with ResumeBtn, the button with ResumeBtn, and the button
		// with Escape.
		foreach ((string pause, string resume) in new[] { ("Escape", "ResumeBtn"), ("PauseBtn", "ResumeBtn"), ("PauseBtn", "Escape") })
		{
			Use (pause);
			string at = Clock ();
			Host.Wait (2);
			Assert.True (Game.Shows ("Total Cash = 321") && !Game.Shows ("joystickImg") && !Host.Find ("ControleCNC") && Clock () == at);
			Use (resume);
			Host.Wait (2);
			Assert.True (!Game.Shows ("PauseImgBack1") && Game.Shows ("joystickImg") && Clock () != at);
		}
		// WarringImg is drawn only between 1.9 and 2.9 s after WrongGun_Mission.
		Game.Send ("Controller", "WrongGun_Mission");
		Host.Wait (1.9f);
		Assert.False (Game.Shows ("WarringImg"));
		Host.Wait (1);
		Assert.True (Game.Shows ("WarringImg"));
		Host.Wait (0.6f);
		Assert.False (Game.Shows ("WarringImg"));
	}

	[Theory]
	[InlineData ("PauseBtn", "RestartBtn", 5)]
	[InlineData ("PauseBtn", "MainMenuBtn", 5)]
	[InlineData ("lung", "RestartBtn", 5)]
	[InlineData ("lung", "MainMenuBtn", 5)]
	[InlineData ("head", "NextBtn", 6)]
	[InlineData ("head", "MainMenuBtn", 5)]
	public void PauseAndResultButtonsLoadTheirScenes (string how, string button, int value)
	{
		Hunt (5);
		// A lung shot loses mission 5 and a head shot wins it.
		if (how == "PauseBtn")
			Game.Press (how);
		else
			Shoot (how);
		Host.Wait (1.2f);
		Game.Press (button);
		Host.Wait (Host.step);
		// Every path restores timeScale 1, and only NextBtn moves value from 5 to 6.
		Assert.True (Time.timeScale == 1 && PlayerPrefs.GetInt ("value") == value);
		Assert.True (button == "MainMenuBtn" ? Game.Shows ("W31") : Game.Shows ("L O A D I N G . . .") && Clock () == "02:33");
	}

	// Value 0 walks target0, then target1
	[Fact]
	public void AnimalWalksPosesRunsThroughItsWaypointsAndGetsAway ()
	{
		Game.Start ("Fps_AnimalHun");
		Animal_AI ai = Game.Get<Animal_AI> ("Animal");
		Vector3 target0 = Host.Find ("target0").transform.position, target1 = Host.Find ("target1").transform.position;
		float far = Vector3.Distance (ai.transform.position, target0);
		Host.Wait (4.1f);
		Vector3 posed = ai.transform.position;
		// By 4.1 s the animal is over 3.5 units nearer target0, then holds still with its sound on
		// until about 18.9 s.
		Assert.True (Vector3.Distance (posed, target0) < far - 3.5f && ai.anim.GetInteger ("ActionA") < 2);
		Host.Wait (14.8f);
		Assert.True (Vector3.Distance (posed, ai.transform.position) == 0 && ai.GetComponent<AudioSource> ().isPlaying);
		Host.Wait (0.2f);
		Assert.Equal (2, ai.anim.GetInteger ("ActionA"));
		// At 19.1 s it faces target0, four seconds later target1, and after six more it is gone
		// while the clock still runs.
		Assert.Equal (0, Vector3.Distance (ai.transform.forward, (target0 - ai.transform.position).normalized), 2);
		Host.Wait (4);
		Assert.Equal (0, Vector3.Distance (ai.transform.forward, (target1 - ai.transform.position).normalized), 2);
		Host.Wait (6);
		Assert.True (!Host.Find ("Animal") && Game.Shows ("Target Miss") && Clock () != "00:00");
	}

	[Theory]
	[InlineData ("StopEveryThing")]
	[InlineData ("StopEveryThingdost")]
	public void AnimalFreezesAtSlowMotionAndHaltsWhenStopped (string stop)
	{
		Game.Start ("Fps_AnimalHun");
		Animal_AI ai = Game.Get<Animal_AI> ("Animal");
		Vector3 at = ai.transform.position;
		// At timeScale 0.3 the animal neither animates nor moves, and at 1 it resumes within a
		// step.
		Time.timeScale = 0.3f;
		Host.Wait (1);
		Assert.True (ai.anim.speed == 0 && Vector3.Distance (at, ai.transform.position) == 0);
		Time.timeScale = 1;
		Host.Wait (Host.step);
		Assert.True (ai.anim.speed == 1 && Vector3.Distance (at, ai.transform.position) > 0);
		Game.Send ("Animal", stop);
		at = ai.transform.position;
		Host.Wait (1);
		Assert.True (ai.anim.speed == 0 && Vector3.Distance (at, ai.transform.position) == 0);
	}

	// At value 8, a box ahead turns the wanderer right, unless it is terrain.
	[Theory]
	[InlineData ("Untagged", 90)]
	[InlineData ("tarrain", 0)]
	public void WanderingAnimalTurnsAtAnObstacle (string tag, float yaw)
	{
		Game.Start ("Fps_AnimalHun", ("value", 8));
		Animal_AI ai = Game.Get<Animal_AI> ("Animal");
		// The box stands on the -z axis at 12 units; an Untagged box turns the animal to yaw 90,
		// and tarrain leaves it at 0.
		new GameObject ("rock", typeof (BoxCollider)) { tag = tag }.transform.position = new Vector3 (0, 1, -12);
		Vector3 at = ai.transform.position;
		Host.Wait (1);
		Assert.Equal (yaw, ai.transform.eulerAngles.y, 1);
		Assert.Equal (0, Vector3.Distance (at + ai.transform.forward, ai.transform.position), 1);
	}

	// At a sensitivity of 5 saved before the player's Start
	[Fact]
	public void PlayerTurnsWhereTouchesAimAtSavedSensitivityOnlyWhileOn ()
	{
		Game.Start ("Fps_AnimalHun");
		PlayerPrefs.SetFloat ("senstivityValue", 5);
		Host.Wait (5);
		Transform player = Host.Find ("Player_").transform;
		// A touch at 300,400 moving 40 by 20 gives yaw 184 and pitch -2.
		Host.Touch (300, 400, 40, 20);
		Assert.Equal (184, player.localEulerAngles.y, 2);
		Assert.Equal (-2, Mathf.DeltaAngle (0, player.localEulerAngles.x), 2);
		// With StopTouch false, the next second leaves the yaw at 184.
		Game.Get<FPSController> ("Player_").StopTouch = false;
		Host.Wait (1);
		Assert.Equal (184, player.localEulerAngles.y, 2);
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (1, false)]
	public void MusicStartsAfterEightSecondsAndResumesOnlyWithSoundOn (int soundOff, bool music)
	{
		Game.Start ("Fps_AnimalHun", ("Soundoff", soundOff));
		AudioSource source = Game.Get<AudioSource> ("Controller");
		// The music stays silent until somewhere between 7.9 and 8.1 s, then plays only when
		// Soundoff is 0.
		Host.Wait (7.9f);
		Assert.False (source.isPlaying);
		Host.Wait (0.2f);
		Assert.Equal (music, source.isPlaying);
		Host.Key ("Escape");
		Assert.False (source.isPlaying);
		Game.Press ("ResumeBtn");
		Assert.Equal (music, source.isPlaying);
	}
}
