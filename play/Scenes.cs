/*
 * Builds the scenes that Program can load, one builder per scene name handed to Host. Every object
 * comes from Make, which creates a GameObject with the given components and runs Blank on each of
 * them. At, Off and Box each return their argument, so placing, deactivating and sizing chain in
 * one expression. After Make, each builder fills the controller's public fields with the objects
 * it creates. Templates pass through Host.Prefab so scripts can Instantiate them. The two aliases
 * tell apart the two AutoDestroy classes: the archer's arrow in the gameScripts alias and the
 * effects shot in effectScripts.
 */
extern alias gameScripts;
extern alias effectScripts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, as plain as the scripts allow: only the objects that the scripts look up or are
/// given, named like the fields that hold them and tagged as the code looks them up. Every empty
/// Texture, GUIStyle and AudioClip field gets a blank placeholder named after the field.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// These names are what Host.Load receives; the first is Program's default.
		Host.Register ("MainScene_animalR", MainMenuScene);
		Host.Register ("Fps_AnimalHun", HuntScene);
		Host.Register ("animalGame_Scene", ArcherHuntScene);
		Host.Register ("zombieGame_Scene", ZombieScene);
		Host.Register ("fx", EffectsScene);
	}

	static GameObject Make (string name, params Type[] types)
	{
		return Make (name, null, "Untagged", types);
	}

	static GameObject Make (string name, Transform parent, string tag, params Type[] types)
	{
		// The tag is set in the initializer, before the parent is assigned.
		GameObject g = new GameObject (name, types) { tag = tag };
		g.transform.parent = parent;
		// Blank runs before the builder assigns fields, so anything the builder sets afterwards
		// replaces the placeholder.
		foreach (Type t in types)
			Blank (g.GetComponent (t));
		return g;
	}

	static GameObject At (GameObject g, float x, float y, float z, float yaw = 0)
	{
		// Position and yaw are local to the parent; pitch and roll are always zero.
		g.transform.localPosition = new Vector3 (x, y, z);
		g.transform.localRotation = Quaternion.Euler (0, yaw, 0);
		return g;
	}

	static GameObject Off (GameObject g)
	{
		g.SetActive (false);
		return g;
	}

	static T Box<T> (GameObject g, float x, float y, float z, float cy = 0) where T : Collider
	{
		// Reuses a collider of that type if one is already on the object.
		T box = g.GetComponent<T> () ?? g.AddComponent<T> ();
		box.size = new Vector3 (x, y, z);
		// The center is raised by cy: a 1.5-tall box with cy 0.75 spans from the transform's y up
		// to 1.5 above it.
		box.center = new Vector3 (0, cy, 0);
		return box;
	}

	static void Blank (Component c)
	{
		// Only public instance fields that are still null are filled. For example, a null
		// joystickImg becomes a Texture named "joystickImg".
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.GetValue (c) == null))
		{
			if (f.FieldType == typeof (Texture))
				f.SetValue (c, new Texture { name = f.Name });
			else if (f.FieldType == typeof (GUIStyle))
				f.SetValue (c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof (AudioClip))
				f.SetValue (c, new AudioClip { name = f.Name });
		}
	}

	static GameObject[] Inactive (string name, int count)
	{
		// Inactive("EnvirmentObj", 3) yields EnvirmentObj0, EnvirmentObj1 and EnvirmentObj2, all
		// turned off.
		return Enumerable.Range (0, count).Select (i => Off (Make (name + i))).ToArray ();
	}

	static void MainMenuScene ()
	{
		MainMenu menu = Make ("MainMenu", typeof (MainMenu), typeof (AudioSource)).GetComponent<MainMenu> ();
		menu.admob_banner = Make ("admob_banner", typeof (AdPlugin));
		// The MainCamera tag lets Camera.main find it.
		menu.MainCam = Make ("MainCam", null, "MainCamera", typeof (Camera));
		menu.SenstivityCam = Off (Make ("SenstivityCam", typeof (Camera)));
		menu.Progress_bar = Off (Make ("Progress_bar"));
		// Made as a child of the inactive Progress_bar, with a Renderer for CircularProgress_js.
		menu.Progress_bar_Val = Make ("Progress_bar_Val", menu.Progress_bar.transform, "Untagged", typeof (Renderer), typeof (CircularProgress_js));
		menu.player_1 = Make ("player_1", null, "Player", typeof (FPSController));
	}

	/// <summary>Each mission holds one animal with its hit zones, and the two waypoints it walks to.</summary>
	static void HuntScene ()
	{
		Game_Controler game = Make ("Controller", null, "Controller", typeof (Game_Controler), typeof (AudioSource)).GetComponent<Game_Controler> ();
		game.Ads = Make ("Ads", typeof (AdPlugin));
		game.EnvirmentObj = Inactive ("EnvirmentObj", 3);
		game.ControleCNC = Off (Make ("ControleCNC", typeof (CNAbstractController)));
		game.Player_ = Off (Make ("Player_", null, "Player", typeof (FPSInputControllerMobile), typeof (FPSController), typeof (MouseLook)));
		// MouseLook's joystick is the component on ControleCNC, which starts off.
		game.Player_.GetComponent<MouseLook> ().MovementJoystick = game.ControleCNC.GetComponent<CNAbstractController> ();
		Make ("playerPosi", null, "playerPosi");
		game.targetArr = new string[3];
		game.MissionArray = Inactive ("MissionArray", 30);
		foreach (GameObject mission in game.MissionArray)
		{
			// Each animal sits 20 units behind its mission, at local z -20, tagged "Enemy".
			GameObject animal = At (Make ("Animal", mission.transform, "Enemy", typeof (Animal_AI), typeof (Animator), typeof (AudioSource)), 0, 0, -20);
			// The body is 1 wide, 1.5 tall and 2 long, with its bottom at the animal's feet.
			Box<CharacterController> (animal, 1, 1.5f, 2, 0.75f);
			Animal_AI ai = animal.GetComponent<Animal_AI> ();
			ai.anim = animal.GetComponent<Animator> ();
			ai.targetBox = new GameObject[2];
			// Each hit zone has its own Rigidbody, so attachedRigidbody finds that body first,
			// before the walk up reaches the animal.
			Box<BoxCollider> (At (Make ("head", animal.transform, "head", typeof (Rigidbody)), 0, 1.6f, 1), 0.5f, 0.5f, 0.5f);
			Box<BoxCollider> (At (Make ("lung", animal.transform, "lung", typeof (Rigidbody)), 0, 0.9f, 0.3f), 0.4f, 0.4f, 0.4f);
			Box<BoxCollider> (At (Make ("heart", animal.transform, "heart", typeof (Rigidbody)), 0, 0.7f, 0.1f), 0.3f, 0.3f, 0.3f);
			Box<BoxCollider> (At (Make ("EnemyBody", animal.transform, "EnemyBody", typeof (Rigidbody)), 0, 0.8f, -0.5f), 0.8f, 0.6f, 1);
			// The two waypoints are 3-unit triggers at mission-local (10, 0, -40) and (30, 0,
			// -60).
			Box<BoxCollider> (At (Make ("target0", mission.transform, "target0"), 10, 0, -40), 3, 3, 3).isTrigger = true;
			Box<BoxCollider> (At (Make ("target1", mission.transform, "target1"), 30, 0, -60), 3, 3, 3).isTrigger = true;
		}
	}

	/// <summary>The animals that each mission's spawner sends, in order, as GameControllerAnimal names them.</summary>
	static readonly string[] herds = {
		"3 BOAR_1", "3 BEAR_1_", "4 RHINOCEROS_1_", "3 SHEEP_1_", "4 ZEBRA_1_", "4 STAG_1_", "4 RABBIT_1_", "4 STAG_1_",
		"1 BEAR_1_, 3 RHINOCEROS_1_", "3 RABBIT_1_, 1 BOAR_1", "2 SHEEP_1_, 2 STAG_1_", "2 ELEPHANT_1_, 2 STAG_1_",
		"2 BEAR_1_, 2 STAG_1_", "2 FOX_1_, 3 HIPPOPOTAMUS_1_", "1 ELEPHANT_1_, 4 STAG_1_", "1 BEAR_1_, 2 STAG_1_, 1 SHEEP_1_",
		"2 FOX_1_, 3 ZEBRA_1_", "2 RHINOCEROS_1_, 4 STAG_1_", "3 WOLF_1_", "2 RABBIT_1_, 1 FOX_1_, 2 ZEBRA_1_",
		"4 LION_1_", "4 WOLF_1_", "5 ELEPHANT_1_", "8 WOLF_1_", "12 LION_1_" };

	static void ArcherHuntScene ()
	{
		GameControllerAnimal game = Make ("Controller", null, "Controller", typeof (GameControllerAnimal), typeof (AudioSource)).GetComponent<GameControllerAnimal> ();
		game.arrowCam = Make ("arrowCam", typeof (Camera), typeof (SmoothCam));
		game.arrowCam.camera.enabled = false;
		game.EnvirmentObj = Inactive ("EnvirmentObj", 3);
		game.MoveControle = Off (Make ("MoveControle"));
		// The arrow template carries the game's AutoDestroy and a TrailRenderer, which its Start
		// looks up.
		gameScripts::AutoDestroy arrow = Host.Prefab (Make ("arrow", typeof (gameScripts::AutoDestroy), typeof (TrailRenderer))).GetComponent<gameScripts::AutoDestroy> ();
		arrow.BloodParticle = Host.Prefab (Make ("BloodParticle"));
		GameObject blood = Host.Prefab (Make ("BloodParticleObj"));
		// Both archers share one arrow template and one blood template, and they have no parent.
		ArcherControll[] archers = { Archer ("Boyplayerposition", null, arrow.gameObject, blood), Archer ("Girlplayerposition", null, arrow.gameObject, blood) };
		foreach (ArcherControll archer in archers)
		{
			// The follow camera is a child of the archer, tagged MainCamera, and
			// SmoothFollowPerson tracks the archer.
			archer.cam = Make ("cam", archer.transform, "MainCamera", typeof (Camera), typeof (SmoothFollowPerson));
			archer.cam.GetComponent<SmoothFollowPerson> ().target = archer.transform;
			Off (archer.gameObject);
		}
		game.Boyplayerposition = archers[0].gameObject;
		game.Girlplayerposition = archers[1].gameObject;
		game.Spawn_hit_boy = archers[0].spawn.gameObject;
		game.Spawn_hit_Girl = archers[1].spawn.gameObject;
		Make ("playerPosi", null, "playerPosi");
		game.targetArr = new string[6];
		game.MissionArray = new GameObject[herds.Length];
		Dictionary<string, GameObject> animals = new Dictionary<string, GameObject> ();
		// herds has 25 entries, so there are 25 missions.
		for (int m = 0; m < herds.Length; m++)
		{
			animalSpawn spawner = Off (At (Make ("MissionArray" + m, typeof (animalSpawn)), 0, 0, -10)).GetComponent<animalSpawn> ();
			spawner.cntrol = game;
			spawner.delay = 1;
			spawner.timeRepeat = 3;
			// "1 BEAR_1_, 3 RHINOCEROS_1_" splits into count and name pairs, giving Zombies =
			// [BEAR_1_, RHINOCEROS_1_, RHINOCEROS_1_, RHINOCEROS_1_], all copies of the shared
			// templates.
			spawner.Zombies = herds[m].Split (", ").SelectMany (herd => Enumerable.Repeat (Animal (animals, herd.Split (' ')[1]), int.Parse (herd.Split (' ')[0]))).ToArray ();
			// EnemyVal is the last index: that four-animal mission gets 3.
			spawner.EnemyVal = spawner.Zombies.Length - 1;
			game.MissionArray[m] = spawner.gameObject;
		}
	}

	/// <summary>The archer hunt's animal: its AI is not in these scripts, so it stands where it is spawned.</summary>
	static GameObject Animal (Dictionary<string, GameObject> animals, string name)
	{
		// The dictionary keeps one template per name across all missions.
		if (!animals.ContainsKey (name))
		{
			// The lowercase "enemy" tag on the root is what AutoDestroy.hitp checks. The Rigidbody
			// gives hit.rigidbody a body to push.
			animals[name] = Host.Prefab (Make (name, null, "enemy", typeof (Rigidbody)));
			Box<BoxCollider> (animals[name], 1, 1.5f, 2, 0.75f);
		}
		return animals[name];
	}

	/// <summary>An archer facing -z, with its Spawn_hit (off until the controls are on) and its follow camera.</summary>
	static ArcherControll Archer (string name, Transform parent, GameObject arrow, GameObject blood)
	{
		// A yaw of 180 turns the archer's forward to -z, toward the spawners placed at z -10.
		GameObject g = At (Make (name, parent, "Player", typeof (ArcherControll), typeof (MouseLook), typeof (FPSController), typeof (Animator)), 0, 0, 0, 180);
		Box<CharacterController> (g, 0.8f, 1.8f, 0.8f, 0.9f);
		ArcherControll archer = g.GetComponent<ArcherControll> ();
		archer.anim = g.GetComponent<Animator> ();
		archer.mosusePosi = g.GetComponent<MouseLook> ();
		archer.BloodParticleObj = blood;
		// Spawn_hit sits 1.2 up and 0.5 ahead, so SpawnScript's ray starts at chest height along
		// the archer's forward axis.
		archer.spawn = Off (At (Make ("Spawn_hit", g.transform, "Untagged", typeof (SpawnScript)), 0, 1.2f, 0.5f)).GetComponent<SpawnScript> ();
		archer.spawn.arrow = arrow;
		archer.cam_follow = Make ("cam_follow", g.transform, "Untagged", typeof (Camera), typeof (SmoothFollow));
		// The second camera starts disabled.
		archer.cam_follow.camera.enabled = false;
		return archer;
	}

	/// <summary>Each mission holds a boy and a girl archer; each archer's camera carries the hit button.</summary>
	static void ZombieScene ()
	{
		GameController game = Make ("Controller", null, "Controller", typeof (GameController), typeof (AudioSource)).GetComponent<GameController> ();
		game.isspawnEnemy = true;
		game.wave_increment = 5;
		// The inspector's archer, kept when no ArcherVal is saved, as GameControllerAnimal takes the girl then.
		game.Archer = "Girl1";
		game.EnvirmentObj = Inactive ("EnvirmentObj", 4);
		game.MoveControle = Off (Make ("MoveControle"));
		game.CamBoy = Off (Make ("CamBoy", typeof (Camera), typeof (SmoothFollowPerson)));
		GameObject blood = Host.Prefab (Make ("BloodParticleObj"));
		game.MissionArray = Inactive ("MissionArray", 25);
		foreach (GameObject mission in game.MissionArray)
			foreach (string tag in new[] { "Boy1", "Girl1" })
			{
				// Each team object is named and tagged by its tag, and starts off.
				GameObject team = Off (Make (tag, mission.transform, tag));
				// These archers get a null arrow, so their Spawn_hit holds no arrow template.
				ArcherControll archer = Archer (tag + "player", team.transform, null, blood);
				archer.cam = Make (tag + "Cam", team.transform, "MainCamera", typeof (Camera), typeof (SmoothFollowPerson));
				archer.cam.GetComponent<SmoothFollowPerson> ().target = archer.transform;
				// Hit1 hangs under the archer's camera with the Hit1 tag.
				Make ("Hit1", archer.cam.transform, "Hit1");
			}
		// The spawner stands at z -15, starts after 1 s and repeats every 2 s.
		ZombieSpawn spawner = At (Make ("ZombieSpawn", typeof (ZombieSpawn)), 0, 0, -15).GetComponent<ZombieSpawn> ();
		spawner.delay = 1;
		spawner.timeRepeat = 2;
		// The sign of armZ places the Arm trigger ahead of each zombie's walking direction: +0.8
		// for male_z1, -0.8 for the other two.
		GameObject walker = Zombie ("male_z1", 0.8f), backward = Zombie ("female_N3", -0.8f), second = Zombie ("male_zA2", -0.8f);
		walker.AddComponent<ZombieAI> ();
		backward.AddComponent<ZombieAI> ();
		second.AddComponent<ZonmbieA2nd> ();
		foreach (ZombieAI ai in new[] { walker, backward }.Select (z => z.GetComponent<ZombieAI> ()))
		{
			ai.anim = ai.GetComponent<Animator> ();
			ai.Distance = 1.5f;
		}
		second.GetComponent<ZonmbieA2nd> ().anim = second.GetComponent<Animator> ();
		second.GetComponent<ZonmbieA2nd> ().Distance = 1.5f;
		// The walker template is both the first and the fourth entry.
		spawner.Zombies = new[] { walker, backward, second, walker, null };
	}

	/// <summary>A zombie body: its Arm trigger reaches ahead of the way it walks.</summary>
	static GameObject Zombie (string name, float armZ)
	{
		// The root carries the "enemy" tag and the Rigidbody.
		GameObject z = Make (name, null, "enemy", typeof (Animator), typeof (Rigidbody));
		Box<CharacterController> (z, 0.8f, 1.8f, 0.8f, 0.9f);
		Box<BoxCollider> (At (Make ("Arm", z.transform, "Arm"), 0, 1.2f, armZ), 0.4f, 0.4f, 0.8f).isTrigger = true;
		return Host.Prefab (z);
	}

	/// <summary>
	/// The effect scripts around one player. The camera looks straight down on the ground, so a click
	/// at (x, y) of the GUI points at x = (x / 640 - 1) * 18.48, z = (1 - y / 400) * 11.55. The
	/// player is ZN_Raycast's marker: a click moves it, so it can walk into the hint.
	/// </summary>
	static void EffectsScene ()
	{
		// At 20 units up with fov 60, the half height seen is 20 × tan 30° = 11.55, and 11.55 ×
		// 1.6 = 18.48 across. A click at (640, 400) therefore hits x = 0, z = 0.
		At (Make ("Main Camera", null, "MainCamera", typeof (Camera)), 0, 20, 0).transform.rotation = Quaternion.Euler (90, 0, 0);
		// The slab is 1 thick and centred at -0.5, so its top lies at y = 0.
		Box<BoxCollider> (Make ("ground"), 100, 1, 100, -0.5f);
		// The wall crosses the view at z = 8, 40 wide, spanning y from -2 to 2.
		Box<BoxCollider> (At (Make ("wall"), 0, 0, 8), 40, 4, 1);
		GameObject player = Make ("Player", null, "Player");
		// Layer 2 is left out of DefaultRaycastLayers, so click rays pass through the player and
		// the hint.
		player.layer = 2;
		Box<CharacterController> (player, 1, 2, 1, 1);
		ZN_Raycast raycast = Make ("ZN_Raycast", typeof (ZN_Raycast)).GetComponent<ZN_Raycast> ();
		raycast.moveThis = player;
		GameObject shot = Host.Prefab (Make ("shot", typeof (effectScripts::AutoDestroy)));
		// Each shot lives 5 seconds, and its forward ray also skips layer 2.
		shot.GetComponent<effectScripts::AutoDestroy> ().time = 5;
		shot.GetComponent<effectScripts::AutoDestroy> ().myLayerMask = Physics.DefaultRaycastLayers;
		raycast.createThis = new[] { shot };
		raycast.explosion = Host.Prefab (Make ("explosion"));
		// The hint sits at x = -10 under ControlsTutorial, as a 4-unit trigger the player can walk
		// into.
		GameObject hint = At (Make ("hint", Make ("ControlsTutorial", typeof (ControlsTutorial)).transform, "Untagged", typeof (HintManagement)), -10, 0, 0);
		hint.layer = 2;
		hint.GetComponent<HintManagement> ().message = "Click the ground to shoot there";
		Box<BoxCollider> (hint, 4, 4, 4).isTrigger = true;
		Make ("ShowFps", typeof (ShowFps));
		Make ("cam_rotate", typeof (cam_rotate));
		Make ("GameObjectRotate", typeof (GameObjectRotate));
		Make ("CiclularProgress", typeof (Renderer), typeof (CiclularProgress));
		Make ("SmoothLookAt", typeof (SmoothLookAt)).GetComponent<SmoothLookAt> ().target = player.transform;
		Make ("FPSMouseLook", typeof (FPSMouseLook));
		ZN_GetRandomTexture textures = Make ("ZN_GetRandomTexture", typeof (Renderer), typeof (ZN_GetRandomTexture)).GetComponent<ZN_GetRandomTexture> ();
		// ZN_GetRandomTexture picks from texture0 to texture3.
		textures.textures = Enumerable.Range (0, 4).Select (i => new Texture { name = "texture" + i }).ToArray ();
		Make ("ZN_KicsitMozgatoBasz", typeof (ZN_KicsitMozgatoBasz));
		Make ("ZN_LookatTarget", typeof (ZN_LookatTarget)).GetComponent<ZN_LookatTarget> ().lookatTarget = player;
	}
}
