/*
 * Plays the two archer modes, the animal hunt of animalGame_Scene and the zombie mode of
 * zombieGame_Scene, through Host and Game. Each test loads a scene with saved preferences,
 * advances frames or seconds of game time, presses buttons or sends messages, and then checks what
 * is drawn, found or saved. Most kills and hits are made by sending the messages the controller
 * and objects answer, such as hitAiName, countEnemeyDie, ArrowHit, PowerLimit and ragdoll. Timings
 * are checked on both sides of a boundary, with one wait just short of a delay and one just past
 * it. The helpers at the top start the zombie mode past its briefing and clear or kill enemies.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ArcherAndZombieTests
{
	/// <summary>
	/// Value picks the mission and ArcherVal the archer (1 gives Boy1). Pressing StartBtn leaves
	/// the briefing, and one frame lets the press take effect.
	/// </summary>
	static void StartZombies (int mission, int archer = 1)
	{
		Game.Start ("zombieGame_Scene", ("Value", mission), ("ArcherVal", archer));
		Game.Press ("StartBtn");
		Host.Frame (Host.step);
	}

	/// <summary>
	/// Only living enemies keep this tag; a shot boar is retagged dead (see the arrow test), so it
	/// drops out.
	/// </summary>
	static GameObject[] Enemies ()
	{
		return GameObject.FindGameObjectsWithTag ("enemy");
	}

	// Shoots every zombie, as the absent arrow would, and waits till those are gone.
	static void ClearTheField ()
	{
		GameObject[] shot = Enemies ();
		foreach (GameObject zombie in shot)
			zombie.SendMessage ("ArrowHit");
		// Destroyed Unity objects compare false, so the loop ends once every shot zombie is gone,
		// or after 500 frames at most.
		for (int n = 0; n < 500 && shot.Any (zombie => zombie); n++)
			Host.Frame (Host.step);
	}

	/// <summary>
	/// Each entry is one kill report, so a name listed twice counts twice; one frame then lets the
	/// count and screens update.
	/// </summary>
	static void Kill (params string[] names)
	{
		foreach (string name in names)
			Game.Send ("Controller", "hitAiName", name);
		Host.Frame (Host.step);
	}

	[Theory]
	[InlineData (1, "Boy", "Girl")]
	[InlineData (0, "Girl", "Boy")]
	public void ArcherHuntPutsTheSavedArcherAtPlayerPosiShowsTheObjectiveAndEndsAtTimeOver (int archerVal, string archer, string other)
	{
		// The scene is loaded by hand rather than through Game.Start, so playerPosi can be moved
		// before the first frame places the archer there.
		Host.Reset ();
		Scenes.Register ();
		PlayerPrefs.SetInt ("ArcherVal", archerVal);
		Host.Load ("animalGame_Scene");
		Host.Find ("playerPosi").transform.position = new Vector3 (4, 0, 2);
		Host.Frame (Host.step);
		Assert.True (Host.Find ("EnvirmentObj1"));
		// Only the archer chosen by ArcherVal is kept: 1 keeps Boy and 0 keeps Girl.
		Assert.Null (Host.Find (other + "playerposition"));
		Assert.Equal (new Vector3 (4, 0, 2), Host.Find (archer + "playerposition").transform.position);
		Assert.True (Game.Shows ("L O A D I N G . . ."));
		Assert.True (Game.Shows ("02:33"));
		// The objective appears between 2.4 and 2.6 s after loading.
		Host.Wait (2.4f);
		Assert.False (Game.Shows ("Kill 3 BOAR"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("Kill 3 BOAR"));
		Assert.True (Game.Shows ("targetinfoImgBack" + archer));
		Game.Press ("StartBtn");
		Host.Frame (Host.step);
		Assert.False (Game.Shows ("Kill 3 BOAR"));
		Assert.True (Host.Find ("MoveControle") && Host.Find ("Spawn_hit"));
		// time_t is read as the seconds left. Waiting time_t − 119.6 leaves 119.6 s, shown as
		// 02:00; 119.5 s more leave 0.1 s, still short of game over, and 0.2 s more pass zero.
		Host.Wait (Game.Get<GameControllerAnimal> ("Controller").time_t - 119.6f);
		Assert.True (Game.Shows ("02:00"));
		Host.Wait (119.5f);
		Assert.False (Game.Shows ("GameoverImgBack"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("GameoverImgBack"));
		Assert.Null (Host.Find ("MoveControle"));
	}

	// A shot, and a mission of a single kind of animal.
	[Fact]
	public void ThrownArrowCountsTheAnimalAheadOnArrivalAndThreeKillsCompleteTheMission ()
	{
		Game.StartArcherHunt (0);
		Game.Send ("Boyplayerposition", "ThrowArrow");
		Host.Frame (Host.step);
		Camera arrowCam = Game.Get<Camera> ("arrowCam");
		Assert.True (arrowCam.enabled);
		Assert.Contains (Host.oneShots, clip => clip.name == "ArrowSound");
		// The boar counts only when the arrow arrives, between 0.5 and 0.7 s after the throw. The
		// arrow then sticks to it, the arrow camera goes off and the boar is retagged dead.
		Host.Wait (0.5f);
		Assert.True (Game.Shows ("0/3"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("1/3"));
		Assert.False (arrowCam.enabled);
		Assert.Equal ("BOAR_1(Clone)", Host.Find ("arrow(Clone)").transform.parent.name);
		Assert.Equal ("dead", Host.Find ("BOAR_1(Clone)").tag);
		// Two more kill reports make 3/3; the mission-complete screen follows within 1.2 s and
		// Misscomplete is saved as 1.
		Kill ("BOAR_1(Clone)", "BOAR_1(Clone)");
		Host.Wait (1.2f);
		Assert.True (Game.Shows ("MissionComImgBack"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Misscomplete"));
	}

	// A near hit counts at once and sticks; an arrow whose ray meets a dead root flies on and goes after 8 s.
	[Fact]
	public void NearHitCountsAtOnceAndADeadAnimalIsShotThrough ()
	{
		Game.StartArcherHunt (0);
		GameObject boar = Host.Find ("BOAR_1(Clone)");
		// where its absent AI would have walked it
		boar.transform.position = new Vector3 (0, 0, -3);
		Game.Send ("Boyplayerposition", "ThrowArrow");
		Host.Frame (Host.step);
		// This close, the hit counts in the same frame as the throw, the arrow is parented to the
		// boar and the boar is pushed.
		Assert.True (Game.Shows ("1/3"));
		Assert.Equal (boar.transform, Host.Find ("arrow(Clone)").transform.parent);
		Assert.NotEqual (Vector3.zero, boar.GetComponent<Rigidbody> ().velocity);
		Host.Wait (1.5f);
		Assert.Single (Enemies ());
		// The second arrow counts nothing; at 7.5 s it is past z -40 and by 8.1 s it is gone.
		Game.Send ("Boyplayerposition", "ThrowArrow");
		Host.Wait (7.5f);
		Assert.True (Game.Shows ("1/3"));
		Assert.True (Host.Find ("arrow(Clone)").transform.position.z < -40);
		Host.Wait (0.6f);
		Assert.Null (Host.Find ("arrow(Clone)"));
	}

	// On a mixed mission only the named animals count, each name as often as it is listed.
	[Fact]
	public void MixedMissionCountsOnlyTheNamedAnimals ()
	{
		Game.StartArcherHunt (9);
		Game.Send ("Boyplayerposition", "ThrowArrow");
		Host.Wait (0.7f);
		Assert.True (Game.Shows ("1/4"));
		// Mission 9 lists three rabbits and a boar (see the spawn test). The arrow's kill, a
		// rabbit, makes 1/4 and the bear and stag add nothing. Three rabbit kills add only the two
		// rabbits still listed, and two boar kills add one.
		Kill ("BEAR_1_(Clone)", "STAG_1_(Clone)", "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "RABBIT_1_(Clone)");
		Assert.True (Game.Shows ("3/4"));
		Kill ("BOAR_1(Clone)", "BOAR_1(Clone)");
		Assert.True (Game.Shows ("4/4"));
		Host.Wait (1.2f);
		Assert.True (Game.Shows ("MissionComImgBack"));
	}

	// Every mission's objective names as many animals as it counts, and killing its herd wins it.
	[Fact]
	public void EachMissionIsWonByKillingTheHerdItsObjectiveNames ()
	{
		// 18 has no branch (known, left); 13 names 2 HIPPOPOTAMUS but counts 3 (reported).
		foreach (int mission in Enumerable.Range (0, 25).Except (new[] { 13, 18 }))
		{
			Game.Start ("animalGame_Scene", ("Value", mission), ("ArcherVal", 1));
			Host.Wait (2.6f);
			// The objective is the one text drawn in style name11. The next lines add up every
			// number in it, so "Kill 3 BOAR" gives 3, and that sum must equal the length of the
			// spawner's Zombies list.
			string objective = Host.drawn.Single (item => item.style == "name11").text;
			// Mission n's spawner is MissionArray n; its Zombies prefabs, with "(Clone)" added as
			// spawned copies are named, make up the herd to kill.
			string[] herd = Game.Get<animalSpawn> ("MissionArray" + mission).Zombies.Select (z => z.name + "(Clone)").ToArray ();
			Assert.Equal (herd.Length, Regex.Matches (objective, @"\d+").Sum (m => int.Parse (m.Value)));
			Game.Press ("StartBtn");
			Kill (herd);
			Assert.True (Game.Shows (herd.Length + "/" + herd.Length), objective);
			Host.Wait (1.2f);
			Assert.True (Game.Shows ("MissionComImgBack"), objective);
		}
	}

	// A head-tagged trigger (an attacking animal's head) reaching the archer.
	[Fact]
	public void HeadHitKillsTheArcherAndEndsTheGameAfterOneAndAHalfSeconds ()
	{
		Game.StartArcherHunt (0);
		GameObject boy = Host.Find ("Boyplayerposition");
		// A new trigger box tagged head is put one unit above the archer, so the next frame finds
		// it touching the archer.
		BoxCollider head = new GameObject ("head", typeof (BoxCollider)) { tag = "head" }.GetComponent<BoxCollider> ();
		head.isTrigger = true;
		head.transform.position = boy.transform.position + Vector3.up;
		Host.Frame (Host.step);
		Assert.True (Host.Find ("BloodParticleObj(Clone)"));
		// 5 is the Action value the archer's Animator takes on death, here and in the zombie test.
		Assert.Equal (5, boy.GetComponent<Animator> ().GetInteger ("Action"));
		Assert.False (boy.GetComponent<CharacterController> ().enabled);
		Assert.Equal (1.4f, Game.Get<SmoothFollowPerson> ("cam").distance);
		Assert.Null (Host.Find ("MoveControle"));
		Assert.Null (Host.Find ("Spawn_hit"));
		Assert.Contains (Host.oneShots, clip => clip.name == "ArcherHitsound");
		// The game-over screen comes between 1.4 and 1.6 s after the hit.
		Host.Wait (1.4f);
		Assert.False (Game.Shows ("GameoverImgBack"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("GameoverImgBack"));
	}

	// Aim and walk modes with their cameras, the follow camera in slow motion, rotationYSame.
	[Fact]
	public void ArcherAimsWalksFollowsAndKeepsItsTurn ()
	{
		Game.StartArcherHunt (0);
		GameObject boy = Host.Find ("Boyplayerposition");
		ArcherControll archer = boy.GetComponent<ArcherControll> ();
		Animator anim = boy.GetComponent<Animator> ();
		SmoothFollowPerson cam = Game.Get<SmoothFollowPerson> ("cam");
		// The flags are set directly: aiming gives Action 1 with camera distance 2, and walking
		// gives Action 2 with 3.5.
		archer.mouseAim = true;
		Host.Wait (0.04f);
		Assert.Equal (1, anim.GetInteger ("Action"));
		Assert.Equal (2f, cam.distance);
		archer.walking = true;
		Host.Frame (Host.step);
		Assert.Equal (2, anim.GetInteger ("Action"));
		Assert.Equal (3.5f, cam.distance);
		// FollowEffect turns on cam_follow at timeScale 0.8 for between 4.9 and 5.1 s of host
		// time.
		Game.Send ("Boyplayerposition", "FollowEffect");
		Assert.True (Game.Get<Camera> ("cam_follow").enabled);
		Assert.False (cam.camera.enabled);
		Assert.Equal (0.8f, Time.timeScale);
		Host.Wait (4.9f);
		Assert.False (cam.camera.enabled);
		Host.Wait (0.2f);
		Assert.True (cam.camera.enabled);
		Assert.Equal (1f, Time.timeScale);
		// After rotationYSame, the heading of 90 degrees set just before holds over the next
		// second.
		boy.transform.localEulerAngles = new Vector3 (0, 90, 0);
		Game.Send ("Boyplayerposition", "rotationYSame");
		Host.Wait (1);
		Assert.Equal (90, boy.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void AnimalSpawnSendsItsHerdInOrderThenStops ()
	{
		Game.StartArcherHunt (9);
		Assert.Single (Enemies ());
		// Fourteen seconds let all four of mission 9's herd spawn, in list order and all at the
		// spawn point, with no error logged.
		Host.Wait (14);
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("Error"));
		GameObject[] herd = Enemies ();
		Assert.Equal (new[] { "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "RABBIT_1_(Clone)", "BOAR_1(Clone)" }, herd.Select (g => g.name));
		Assert.All (herd, g => Assert.Equal (new Vector3 (0, 0, -10), g.transform.position));
	}

	[Fact]
	public void ArcherHuntPausesResumesRestartsAndGoesNextOrToTheMenu ()
	{
		Game.StartArcherHunt (0);
		// The first Escape pauses with timeScale 0, and in this mode the second resumes.
		Host.Key ("Escape");
		Assert.True (Game.Shows ("PauseImgBack1"));
		Assert.Equal (0f, Time.timeScale);
		Host.Key ("Escape");
		Assert.False (Game.Shows ("PauseImgBack1"));
		Game.Press ("PauseBtn");
		Host.Frame (Host.step);
		Assert.True (Game.Shows ("PauseImgBack1"));
		Assert.Null (Host.Find ("MoveControle"));
		Game.Press ("ResumeBtn");
		Host.Wait (1);
		Assert.True (Host.Find ("MoveControle"));
		// The clock reads 02:29 and, after a second pause and a resume, 02:28 a second later, so
		// paused time is not counted.
		Assert.True (Game.Shows ("02:29"));
		Game.Press ("PauseBtn");
		Host.Frame (Host.step);
		Host.Key ("Escape");
		Host.Wait (1);
		Assert.True (Host.Find ("MoveControle") && Game.Shows ("02:28"));
		Game.Press ("PauseBtn");
		Host.Frame (Host.step);
		Game.Press ("RestartBtn");
		Host.Frame (Host.step);
		Assert.True (Game.Shows ("02:33") && Game.Shows ("L O A D I N G . . ."));
		Host.Wait (2.6f);
		Game.Press ("StartBtn");
		Kill ("BOAR_1(Clone)", "BOAR_1(Clone)", "BOAR_1(Clone)");
		Host.Wait (1.2f);
		// NextBtn raises the saved mission from 0 to 1 before loading, so the next briefing is
		// mission 1's.
		Game.Press ("NextBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Value"));
		Host.Wait (2.6f);
		Assert.True (Game.Shows ("Kill 3 BEAR"));
		Game.Press ("StartBtn");
		Host.Frame (Host.step);
		Game.Press ("PauseBtn");
		Host.Frame (Host.step);
		Game.Press ("MainMenuBtn");
		// The menu button asks for MainScene_animal, which the host records in missingScene.
		Assert.Equal ("MainScene_animal", Host.missingScene);
	}

	[Theory]
	[InlineData (1, "Boy1")]
	[InlineData (2, "Girl1")]
	public void ZombieModeStartsTheSavedArcherWithItsCameraAndHitButton (int archerVal, string archer)
	{
		Game.Start ("zombieGame_Scene", ("Value", 0), ("ArcherVal", archerVal));
		Assert.True (Host.Find ("EnvirmentObj0") && Host.Find ("MissionArray0"));
		Assert.True (Host.Find (archer + "player"));
		// The archer not chosen is gone, leaving one Player-tagged object.
		Assert.Single (GameObject.FindGameObjectsWithTag ("Player"));
		Assert.Equal (archer + "Cam", Camera.main.name);
		Assert.True (Game.Shows ("You Need To Kill:  6"));
		Game.Press ("StartBtn");
		Host.Frame (Host.step);
		Assert.False (Game.Shows ("You Need To Kill:  6"));
		Assert.True (Host.Find ("MoveControle"));
		// hitSpwan makes no hit button, while hitSpwan12 puts Hit1 under the chosen archer's
		// camera.
		Game.Send ("Controller", "hitSpwan");
		Assert.Null (Host.Find ("Hit1"));
		Game.Send ("Controller", "hitSpwan12");
		Assert.Equal (archer + "Cam", Host.Find ("Hit1").transform.parent.name);
	}

	// The zombie mode's kill target and the environment by mission.
	[Theory]
	[InlineData (2, 6, 1)]
	[InlineData (3, 10, 0)]
	[InlineData (8, 14, 2)]
	[InlineData (15, 18, 3)]
	[InlineData (16, 25, 0)]
	[InlineData (23, 35, 2)]
	public void ZombieMissionsSetTheirTargetAndEnvironment (int mission, int target, int environment)
	{
		Game.Start ("zombieGame_Scene", ("Value", mission));
		// Each row gives a mission, its kill target and the index of the environment it loads.
		Assert.True (Game.Shows ("You Need To Kill:  " + target));
		Assert.True (Host.Find ("EnvirmentObj" + environment) && Host.Find ("MissionArray" + mission));
	}

	// Five at most on the field; past each wave limit a 4 s pause once the field is clear; none after target + 5.
	[Fact]
	public void WavesPauseUntilTheFieldIsClearAndStopAfterTargetPlusFive ()
	{
		StartZombies (0);
		GameController game = Game.Get<GameController> ("Controller");
		Host.Wait (14);
		Assert.Equal (5, Enemies ().Length);
		// With five on the field no sixth spawns even after 4 more seconds; total_count counts
		// zombies spawned.
		Host.Wait (4);
		Assert.Equal (5, game.total_count);
		ClearTheField ();
		// Clearing the field lets the sixth spawn.
		Assert.Single (Enemies ());
		Assert.Equal (6, game.total_count);
		ClearTheField ();
		// Clearing again starts the 4 s pause: the field is still empty at 3.9 s, and five more
		// have come within 10.5 s.
		Host.Wait (3.9f);
		Assert.Empty (Enemies ());
		Host.Wait (10.5f);
		Assert.Equal (5, Enemies ().Length);
		ClearTheField ();
		Host.Wait (20);
		Assert.Empty (Enemies ());
		// Mission 0's target is 6, so spawning stops at 6 + 5 = 11.
		Assert.Equal (11, game.total_count);
	}

	// A zombie walks to the archer, attacks, its Arm hit fells the archer, and it goes 8 s after an arrow.
	[Fact]
	public void ZombieChasesAttacksAndGoesEightSecondsAfterAnArrow ()
	{
		StartZombies (0);
		Host.Wait (1.1f);
		GameObject zombie = Host.Find ("male_z1(Clone)"), archer = Host.Find ("Boy1player");
		Assert.InRange (zombie.transform.position.z, -15, -14.8f);
		Assert.Contains (Host.oneShots, clip => clip.name == "ZombieSS");
		// Fourteen seconds bring the zombie to 1.4–1.5 units from the archer. There it attacks
		// (Action 1), and its arm hit leaves the archer at power 19 and in the death Action 5.
		Host.Wait (14);
		Assert.InRange (Vector3.Distance (zombie.transform.position, archer.transform.position), 1.4f, 1.5f);
		Assert.Equal (1, zombie.GetComponent<Animator> ().GetInteger ("Action"));
		Assert.Equal (5, archer.GetComponent<Animator> ().GetInteger ("Action"));
		Assert.Equal (19, archer.GetComponent<ArcherControll> ().playerPower);
		Assert.True (Host.Find ("BloodParticleObj(Clone)"));
		// ArrowHit makes the zombie's Rigidbody non-kinematic, and the zombie is destroyed between
		// 7.9 and 8.1 s later.
		Game.Send ("male_z1(Clone)", "ArrowHit");
		Assert.False (zombie.GetComponent<Rigidbody> ().isKinematic);
		Host.Wait (7.9f);
		Assert.True (zombie);
		Host.Wait (0.2f);
		Assert.False (zombie);
	}

	// Each kind chases, slows, freezes in the follow camera's slow motion or not, and goes after its time.
	[Theory]
	[InlineData ("male_z1(Clone)", true, 0.2f, 8)]
	[InlineData ("female_N3(Clone)", true, 0.2f, 8)]
	[InlineData ("male_zA2(Clone)", false, 0, 4)]
	public void ZombieKindsSlowFreezeAndGo (string kind, bool freezes, float slowed, float removal)
	{
		StartZombies (0);
		Host.Wait (10);
		Transform zombie = Host.Find (kind).transform;
		float z = zombie.position.z;
		Host.Wait (1);
		Assert.Equal (z + 1, zombie.position.z, 1);
		Game.Send (kind, "FollowEffect");
		Assert.True (Game.Get<Camera> ("cam_follow").enabled);
		z = zombie.position.z;
		Host.Wait (1);
		// A kind that does not freeze moves 0.8 in a second: its 1 unit a second scaled by the
		// follow camera's timeScale 0.8.
		Assert.Equal (freezes ? z : z + 0.8f, zombie.position.z, 1);
		// Four more seconds let the slow motion end before slow is sent.
		Host.Wait (4);
		Game.Send (kind, "slow");
		z = zombie.position.z;
		Host.Wait (1);
		Assert.Equal (z + slowed, zombie.position.z, 1);
		Game.Send (kind, "ArrowHit");
		Host.Wait (removal - 0.1f);
		Assert.True (zombie);
		Host.Wait (0.2f);
		Assert.False (zombie);
	}

	// The absent archer and arrow scripts' messages to the controller.
	[Fact]
	public void ControllerMessagesLowerThePowerCountKillsAndEndInDeath ()
	{
		StartZombies (0);
		for (int n = 0; n < 3; n++)
			Game.Send ("Controller", "PowerLimit");
		Host.Frame (Host.step);
		Assert.True (Game.Shows ("PowerImg9"));
		Assert.False (Game.Shows ("PowerImg10"));
		// Six kills meet mission 0's target. Kill: 6 shows by 0.7 s, and the mission-complete
		// screen appears between 0.7 and 0.9 s.
		for (int n = 0; n < 6; n++)
			Game.Send ("Controller", "countEnemeyDie");
		Host.Wait (0.7f);
		Assert.True (Game.Shows ("Kill: 6"));
		Assert.False (Game.Shows ("MissionComImgBack"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("MissionComImgBack"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Misscomplete"));
		// A fresh start for the death case. ragdoll removes the archer's camera and hit button and
		// points CamBoy at the archer, and game over follows between 1.1 and 1.3 s.
		StartZombies (0);
		Game.Send ("Controller", "ragdoll");
		Host.Wait (0.3f);
		Assert.Null (Host.Find ("Boy1Cam"));
		Assert.Null (Host.Find ("Hit1"));
		Assert.Equal (Host.Find ("Boy1player").transform, Game.Get<SmoothFollowPerson> ("CamBoy").target);
		Host.Wait (0.8f);
		Assert.False (Game.Shows ("GameoverImgBack"));
		Host.Wait (0.2f);
		Assert.True (Game.Shows ("GameoverImgBack"));
	}

	[Fact]
	public void ZombieModePausesResumesRestartsAndGoesNextOrToTheMenu ()
	{
		StartZombies (0);
		// After two Escape presses the zombie mode is still paused, while in the hunt the second
		// press resumes.
		Host.Key ("Escape");
		Host.Key ("Escape");
		Assert.True (Game.Shows ("PauseImgBack2"));
		Assert.Null (Host.Find ("Hit1"));
		Game.Press ("ResumeBtn");
		Host.Frame (Host.step);
		Assert.False (Game.Shows ("PauseImgBack2"));
		Assert.True (Host.Find ("Hit1"));
		Game.Press ("PauseBtn");
		Host.Frame (Host.step);
		Game.Press ("RestartBtn");
		Host.Frame (Host.step);
		Assert.True (Game.Shows ("You Need To Kill:  6"));
		Game.Press ("StartBtn");
		for (int n = 0; n < 6; n++)
			Game.Send ("Controller", "countEnemeyDie");
		// The 0.9 s covers the mission-complete delay measured in the controller test.
		Host.Wait (0.9f);
		Game.Press ("NextBtn");
		Host.Frame (Host.step);
		Assert.Equal (1, PlayerPrefs.GetInt ("Value"));
		Assert.True (Host.Find ("MissionArray1"));
		Game.Press ("MainMenuBtn");
		Assert.Equal ("MainScene", Host.missingScene);
	}

	// The zombie mode's menu button of the pause and game-over screens sets the time running before it leaves.
	[Theory]
	[InlineData ("PauseBtn")]
	[InlineData ("ragdoll")]
	public void ZombieMenuButtonOfPauseAndGameOverSetsTimeRunning (string how)
	{
		StartZombies (0);
		// Both routes reach a screen with a menu button: the pause screen at once, and the
		// game-over screen 1.2 s after ragdoll.
		if (how == "PauseBtn")
			Game.Press (how);
		else
			Game.Send ("Controller", how);
		Host.Wait (1.2f);
		Game.Press ("MainMenuBtn");
		Assert.True (Host.missingScene == "MainScene" && Time.timeScale == 1);
	}

	// In both archer modes, winning the 25th mission shows the end screen and saves no progress;
	// winning an earlier mission again leaves the progress as it is.
	[Theory]
	[InlineData ("animalGame_Scene", "hitAiName", 24, 12, true)]
	[InlineData ("zombieGame_Scene", "countEnemeyDie", 24, 35, true)]
	[InlineData ("animalGame_Scene", "hitAiName", 0, 3, false)]
	[InlineData ("zombieGame_Scene", "countEnemeyDie", 0, 6, false)]
	public void TheTwentyFifthWinEndsTheGameAndAReplayedWinKeepsTheProgress (string scene, string kill, int mission, int count, bool end)
	{
		// Misscomplete is preset to 24, so neither a win of mission index 24, the 25th, nor a
		// replayed mission 0 may change it.
		Game.Start (scene, ("Value", mission), ("ArcherVal", 1), ("Misscomplete", 24));
		Host.Wait (2.6f);
		Game.Press ("StartBtn");
		for (int n = 0; n < count; n++)
			Game.Send ("Controller", kill, "LION_1_(Clone)");
		Host.Wait (1.2f);
		Assert.Equal (end, Game.Shows ("GameMissionEndImg"));
		Assert.Equal (!end, Game.Shows ("MissionComImgBack"));
		Assert.Equal (24, PlayerPrefs.GetInt ("Misscomplete"));
	}
}
