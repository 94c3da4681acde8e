/*
 * Checks camera, look and effect scripts by what they visibly change: positions, angles, which
 * camera is enabled, timeScale, shader values and drawn text. The scenes used are the archer hunt,
 * the fx scene and a menu scene. The helpers below measure distance in the ground plane and
 * whether a transform faces a target within an angle. Most tests wait a set time and compare with
 * a tolerance, often just short of and just past a delay. The Triangles tests call its static mesh
 * cache directly. effectScripts is an assembly alias, used below to name that assembly's
 * AutoDestroy.
 */
extern alias effectScripts;
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CameraAndEffectTests
{
	const string Hint = "Click the ground to shoot there";

	static Transform T (string name)
	{
		return Game.Get<Transform> (name);
	}

	/// <summary>
	/// Distance with height ignored: a camera at (6, 5, 8) and an archer at (0, 0, 0) give sqrt(36
	/// + 64) = 10.
	/// </summary>
	static float Flat (Transform a, Transform b)
	{
		return new Vector3 (a.position.x - b.position.x, 0, a.position.z - b.position.z).magnitude;
	}

	/// <summary>
	/// True when t's forward lies within the given degrees of the direction to target; cos 1° ≈
	/// 0.99985, so the default allows one degree.
	/// </summary>
	static bool Faces (Transform t, Transform target, double degrees = 1)
	{
		return Vector3.Dot (t.forward, (target.position - t.position).normalized) > Math.Cos (degrees * Math.PI / 180);
	}

	/// <summary>
	/// Spawned shots and explosions are untagged clones, so they are counted by name among untagged
	/// objects.
	/// </summary>
	static int Count (string name)
	{
		return GameObject.FindGameObjectsWithTag ("Untagged").Count (g => g.name == name);
	}

	// SmoothFollowPerson in the archer hunt.
	[Fact]
	public void FollowPersonCameraTakesEachMessagesDistanceTargetAndFarPlane ()
	{
		// Mission 0 gives the main camera a far plane of 110 and mission 3 one of 200; the rest of
		// the test runs on mission 3.
		foreach ((int value, float far) in new[] { (0, 110f), (3, 200f) })
		{
			Game.StartArcherHunt (value);
			Assert.Equal (far, Game.Get<Camera> ("cam").far);
		}
		Transform cam = T ("cam"), archer = T ("Boyplayerposition"), spawner = T ("MissionArray3");
		Assert.Equal (10, Flat (cam, archer), 0.1);
		Assert.True (Faces (cam, archer));
		// Each message sets a new follow distance; five seconds let the smoothing settle on it.
		foreach ((string message, float distance) in new[] { ("SetCamAim", 2f), ("SetCamWalk", 3.5f) })
		{
			Game.Send ("cam", message);
			Host.Wait (5);
			Assert.Equal (distance, Flat (cam, archer), 0.05);
		}
		// A vertical touch drag lowers the camera to y -0.75, a height it keeps when the target
		// changes.
		Host.Touch (300, 400, 0, 10);
		Host.Wait (3);
		Assert.Equal (-0.75, cam.position.y, 0.02);
		// SetDeathCam and Target1 both close in to 1.4 units, the first around the spawner and the
		// second around the archer.
		Game.Send ("cam", "SetDeathCam", spawner);
		Host.Wait (5);
		Assert.Equal (1.4, Flat (cam, spawner), 0.05);
		Assert.Equal (-0.75, cam.position.y, 0.02);
		Game.Send ("cam", "Target1", archer);
		Host.Wait (3);
		Assert.Equal (1.4, Flat (cam, archer), 0.05);
		Assert.True (Faces (cam, archer));
	}

	// SmoothFollow, sent SetFollowTarget and SetTarget as the absent arrow script would.
	[Fact]
	public void FollowCameraOrbitsTheArcherInSlowMotionThenFollowsTheSetTarget ()
	{
		Game.StartArcherHunt (3);
		Transform follow = T ("cam_follow"), archer = T ("Boyplayerposition"), spawner = T ("MissionArray3");
		// Sending SetFollowTarget slows time to 0.3 and swaps cam for cam_follow; one frame later
		// the camera sits 45° off the archer's heading.
		Game.Send ("cam_follow", "SetFollowTarget", archer);
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (follow.GetComponent<Camera> ().enabled);
		Assert.False (Game.Get<Camera> ("cam").enabled);
		Host.Wait (Host.step);
		Assert.Equal (45, Mathf.DeltaAngle (archer.eulerAngles.y, follow.eulerAngles.y), 1);
		// Eight seconds on it has circled in to 0.27–0.41 units, its yaw turning more than 20°
		// over the last two.
		Host.Wait (6);
		float yaw = follow.eulerAngles.y;
		Host.Wait (2);
		Assert.InRange (Flat (follow, archer), 0.27f, 0.41f);
		Assert.True (Math.Abs (Mathf.DeltaAngle (yaw, follow.eulerAngles.y)) > 20);
		Host.Wait (3);
		// SetTarget first holds the camera still for at least 0.1 s; it then settles 2.8 units
		// from the new target and faces it.
		Game.Send ("cam_follow", "SetTarget", spawner);
		Vector3 held = follow.position;
		Host.Wait (0.1f);
		Assert.Equal (0, Vector3.Distance (held, follow.position), 0.001);
		Host.Wait (3);
		Assert.Equal (2.8, Flat (follow, spawner), 0.05);
		Assert.True (Faces (follow, spawner));
	}

	// SmoothFollow's orbit: the view comes back after 0.2 + 3 s of game time, 10.67 s at timeScale 0.3.
	[Theory]
	[InlineData (10.5f, false)]
	[InlineData (10.8f, true)]
	public void FollowCameraGivesTheViewBackAfterThreeSecondsOfGameTime (float seconds, bool back)
	{
		Game.StartArcherHunt (3);
		Game.Send ("cam_follow", "SetFollowTarget", T ("Boyplayerposition"));
		Host.Wait (seconds);
		Assert.Equal (back, Game.Get<Camera> ("cam").enabled);
		Assert.Equal (!back, Game.Get<Camera> ("cam_follow").enabled);
		Assert.Equal (back ? 1 : 0.3f, Time.timeScale);
	}

	// SmoothLookAt in fx.
	[Fact]
	public void SmoothLookAtTurnsToThePlayerGraduallyOrAtOnce ()
	{
		Game.Start ("fx");
		Transform look = T ("SmoothLookAt"), player = T ("Player");
		// A click in fx moves Player (see the ZN_Raycast test). With smoothing, the look is still
		// more than 10° off right after the click and within 1° after 2 s. With smooth off, it
		// faces Player in the same step.
		Host.Click (1000, 400);
		Assert.False (Faces (look, player, 10));
		Host.Wait (2);
		Assert.True (Faces (look, player));
		Game.Get<SmoothLookAt> ("SmoothLookAt").smooth = false;
		Host.Click (294, 400);
		Assert.True (Faces (look, player));
	}

	// MouseLook hands its touch angles to FPSController.
	[Fact]
	public void MouseLookTurnsTheArcherByTouchAndRotationYSameHoldsTheHeading ()
	{
		Game.StartArcherHunt (3);
		Transform archer = T ("Boyplayerposition");
		// A drag of (40, 10) on the left of the screen turns the archer to yaw 220 and pitch 350
		// in 3 s; the same drag at x 900 turns nothing.
		Host.Touch (300, 400, 40, 10);
		Host.Wait (3);
		Assert.Equal (220, archer.eulerAngles.y, 0.1);
		Assert.Equal (350, archer.eulerAngles.x, 0.1);
		Host.Touch (900, 400, 40, 10);
		Host.Wait (1);
		Assert.Equal (220, archer.eulerAngles.y, 0.1);
		// After a short drag and rotationYSame, the heading, somewhere between 225 and 255, stays
		// put for 2 s.
		Host.Touch (300, 400, 40, 0);
		Host.Wait (0.1f);
		Game.Send ("Boyplayerposition", "rotationYSame");
		float held = archer.eulerAngles.y;
		Host.Wait (2);
		Assert.InRange (held, 225, 255);
		Assert.Equal (held, archer.eulerAngles.y, 0.1);
	}

	// MouseLook: on the MouseX axis a touch turns the yaw alone.
	[Fact]
	public void MouseLookOnTheMouseXAxisKeepsThePitch ()
	{
		Game.StartArcherHunt (3);
		Transform archer = T ("Boyplayerposition");
		archer.GetComponent<MouseLook> ().axes = MouseLook.RotationAxes.MouseX;
		Host.Touch (300, 400, 40, 10);
		Host.Wait (3);
		Assert.Equal (220, archer.eulerAngles.y, 0.1);
		Assert.Equal (0, archer.eulerAngles.x, 0.1);
	}

	// FPSMouseLook in fx.
	[Fact]
	public void FPSMouseLookPitchesAndTurnsByTouch ()
	{
		Game.Start ("fx");
		// A single touch of (30, 10) gives yaw 60 and pitch 340 (-20), so each unit of drag turns
		// two degrees, with pitch running against the drag.
		Host.Touch (640, 400, 30, 10);
		Assert.Equal (340, T ("FPSMouseLook").localEulerAngles.x, 0.01);
		Assert.Equal (60, T ("FPSMouseLook").localEulerAngles.y, 0.01);
	}

	// FPSMouseLook: the pitch is kept within 80 degrees, so a turn back starts from the limit.
	[Theory]
	[InlineData (100f, 280f, -30f, 340f)]
	[InlineData (-100f, 80f, 30f, 20f)]
	public void FPSMouseLookClampsThePitchAtEightyDegrees (float up, float clamped, float back, float pitch)
	{
		Game.Start ("fx");
		Transform look = T ("FPSMouseLook");
		Host.Touch (640, 400, 0, up);
		Assert.Equal (clamped, look.localEulerAngles.x, 0.01);
		Host.Touch (640, 400, 0, back);
		Assert.Equal (pitch, look.localEulerAngles.x, 0.01);
	}

	// cam_rotate and GameObjectRotate in fx.
	[Fact]
	public void CamRotateAndGameObjectRotateSpinAboutUp ()
	{
		Game.Start ("fx");
		Transform slow = T ("cam_rotate"), fast = T ("GameObjectRotate");
		float a = slow.eulerAngles.y, b = fast.eulerAngles.y;
		Host.Wait (1);
		Assert.Equal (1.5, slow.eulerAngles.y - a, 0.01);
		Assert.Equal (100, fast.eulerAngles.y - b, 0.01);
	}

	// ZN_Raycast.
	[Fact]
	public void ClickMovesTheMarkerAndShootsAtMostEveryTenthOfASecond ()
	{
		Game.Start ("fx");
		// A click at x 294 hits the ground at (-10, 0, 0). Player moves there, and the first shot
		// and explosion spawn. The click 0.06 s later falls within the tenth of a second and
		// spawns nothing; the next click does.
		Host.Click (294, 400);
		Assert.Equal (0, Vector3.Distance (new Vector3 (-10, 0, 0), T ("Player").position), 0.02);
		Assert.Equal (T ("Player").position, T ("explosion(Clone)").position);
		Host.Wait (0.06f);
		Host.Click (294, 400);
		Assert.Equal (new[] { 1, 1 }, new[] { Count ("shot(Clone)"), Count ("explosion(Clone)") });
		Host.Click (294, 400);
		Assert.Equal (new[] { 2, 2 }, new[] { Count ("shot(Clone)"), Count ("explosion(Clone)") });
	}

	// AutoDestroy of Effects, the shot that ZN_Raycast spawns.
	[Theory]
	[InlineData ("Untagged", true)]
	[InlineData ("enemy", false)]
	public void ShotFliesOnSticksToWhatItNearsAndGoesWhenItsTimeRunsOut (string wallTag, bool sticks)
	{
		Game.Start ("fx");
		T ("wall").gameObject.tag = wallTag;
		Host.Click (294, 400);
		Transform shot = Game.Get<effectScripts::AutoDestroy> ("shot(Clone)").transform;
		Host.Wait (1);
		// The shot flies at 4 units a second. An untagged wall stops it and it sticks at z 7.35,
		// while an enemy-tagged wall lets it go on to 4.9 × 4 = 19.6. Either way it is destroyed
		// between 4.9 and 5.1 s.
		Assert.Equal (4, shot.position.z, 0.05);
		Host.Wait (3.9f);
		Assert.Equal (sticks, shot.parent == T ("wall"));
		Assert.Equal (sticks ? 7.35 : 19.6, shot.position.z, 0.1);
		Host.Wait (0.2f);
		Assert.False (shot);
	}

	// ZN_GetRandomTexture, ZN_KicsitMozgatoBasz, ZN_LookatTarget.
	[Fact]
	public void RandomTextureDriftAndLookAtTargetDoTheirEffects ()
	{
		Game.Start ("fx");
		ZN_GetRandomTexture random = Game.Get<ZN_GetRandomTexture> ("ZN_GetRandomTexture");
		Assert.Contains (random.GetComponent<Renderer> ().material.mainTexture, random.textures);
		Transform drift = T ("ZN_KicsitMozgatoBasz");
		Host.Wait (0.5f);
		Assert.Equal (0.005, drift.position.x, 0.0005);
		Assert.Equal (0.005, drift.position.z, 0.0005);
		Host.Wait (0.3f);
		Assert.Equal (0.008, drift.position.x, 0.0005);
		Assert.InRange (drift.position.z, 0, 0.002f);
		Host.Wait (0.3f);
		Assert.InRange (drift.position.x, 0, 0.002f);
		Host.Click (1000, 400);
		Assert.True (Faces (T ("ZN_LookatTarget"), T ("Player")));
	}

	// ShowFps.
	[Fact]
	public void ShowFpsWritesTheRateEachSecondAndRebuildsItsTextAfterADisable ()
	{
		Game.Start ("fx");
		// Host frames of 0.02 s give 20.0ms and 50.00FPS; the text first appears between 0.9 and
		// 2.1 s, and disabling the script removes it.
		Host.Wait (0.9f);
		Assert.Empty (Host.Texts ());
		Host.Wait (1.2f);
		Assert.Equal (new[] { "20.0ms 50.00FPS" }, Host.Texts ());
		ShowFps fps = Game.Get<ShowFps> ("ShowFps");
		fps.enabled = false;
		Assert.Empty (Host.Texts ());
		fps.enabled = true;
		Host.Wait (1.1f);
		Assert.Single (Host.Texts ());
	}

	// Triangles.
	[Fact]
	public void TrianglesSplitsTheGridIntoMeshesReusesThemAndCleansUp ()
	{
		Triangles.Cleanup ();
		Mesh[] meshes = Triangles.GetMeshes (400, 250);
		// 400 × 250 cells make 100000 triangles, split at 21666 a mesh: four full meshes and
		// 100000 − 86664 = 13336 in the last.
		Assert.Equal (new[] { 21666, 21666, 21666, 21666, 13336 }, meshes.Select (m => m.triangles.Length / 3));
		Assert.Same (meshes, Triangles.GetMeshes (400, 250));
		Mesh[] kept = meshes.ToArray ();
		Triangles.Cleanup ();
		// Destroyed meshes compare equal to null, so Cleanup destroys every cached mesh.
		Assert.All (kept, m => Assert.True (m == null));
		Assert.NotSame (meshes, Triangles.GetMeshes (400, 250));
	}

	// Triangles: at most 21666 triangles a mesh, one a grid cell; the cache goes with the size or a lost mesh.
	[Theory]
	[InlineData (21666, 1, 1)]
	[InlineData (7, 3096, 2)]
	public void TrianglesLaysOneTrianglePerCellAndRebuildsWhenTheCacheIsStale (int width, int height, int count)
	{
		Triangles.Cleanup ();
		Mesh[] meshes = Triangles.GetMeshes (width, height);
		Assert.Equal (count, meshes.Length);
		Vector3[] corners = meshes.SelectMany (m => m.vertices).ToArray ();
		Vector2[] cells = meshes.SelectMany (m => m.uv2).ToArray ();
		Assert.Equal (width * height * 3, corners.Length);
		for (int i = 0; i < corners.Length; i++)
		{
			// Vertex i belongs to triangle t = i / 3, whose cell is column t % width and row t /
			// width, as fractions of the grid. All three corners sit at that point, mapped from
			// 0..1 to -1..1, at depth 1.
			Vector2 cell = new Vector2 (i / 3 % width / (float)width, i / 3 / width / (float)height);
			Assert.Equal ((cell.x, cell.y), (cells[i].x, cells[i].y));
			Assert.Equal ((cell.x * 2 - 1, cell.y * 2 - 1, 1f), (corners[i].x, corners[i].y, corners[i].z));
		}
		Assert.NotSame (meshes, Triangles.GetMeshes (width, height + 1));
		meshes = Triangles.GetMeshes (width, height);
		UnityEngine.Object.DestroyImmediate (meshes[count - 1]);
		Assert.NotSame (meshes, Triangles.GetMeshes (width, height));
	}

	// CiclularProgress in fx.
	[Fact]
	public void CiclularProgressFillsOverThreeSeconds ()
	{
		Game.Start ("fx");
		Material fill = Game.Get<Renderer> ("CiclularProgress").material;
		// _Progress rises a third per second: 0.5 at 1.5 s, then it stops at 1 within 0.01 and
		// stays there.
		Host.Wait (1.5f);
		Assert.Equal (0.5, fill.GetFloat ("_Progress"), 0.01);
		Host.Wait (1.6f);
		float full = fill.GetFloat ("_Progress");
		Assert.InRange (full, 1, 1.01f);
		Host.Wait (1);
		Assert.Equal (full, fill.GetFloat ("_Progress"));
	}

	// CircularProgress_js, driven by the menu's sensitivity slider, through each of its steps.
	[Fact]
	public void SensitivitySliderStepsTheCircularProgressBar ()
	{
		// StartBtn and then SelectBtn twice reach the screen with the sensitivity slider, whose
		// bar starts at 0.3.
		Game.Start ("MainScene_animalR");
		Game.Press ("StartBtn");
		Game.Press ("SelectBtn");
		Game.Press ("SelectBtn");
		Material bar = Game.Get<Renderer> ("Progress_bar_Val").material;
		Assert.Equal (0.3f, bar.GetFloat ("_Progress"));
		// The values span the slider's 0.1 to 8 range, and each maps to a click 390 + (v − 0.1) /
		// 7.9 × 499 pixels along y 730. steps holds the bar's expected _Progress for each value.
		float[] values = { 0.15f, 0.6f, 1.25f, 1.75f, 2.25f, 2.75f, 3.25f, 4, 4.75f, 5.25f, 6, 6.75f, 7.3f, 7.8f };
		float[] steps = { 0, 0.1f, 0.15f, 0.2f, 0.25f, 0.3f, 0.35f, 0.4f, 0.5f, 0.55f, 0.6f, 0.67f, 0.73f, 0.75f };
		for (int i = 0; i < values.Length; i++)
		{
			Host.Click (390 + (values[i] - 0.1f) / 7.9f * 499, 730);
			Assert.Equal (steps[i], bar.GetFloat ("_Progress"));
		}
	}

	// ControlsTutorial and its HintManagement hint.
	[Fact]
	public void HintShowsOnceOnEntryFadesAndGoesOnExit ()
	{
		Game.Start ("fx");
		Assert.False (Game.Shows (Hint));
		// The first click into the ground shows the hint and locks the cursor. A click up at y 200
		// removes the hint object while the fade goes on, and Escape unlocks the cursor.
		Host.Click (294, 400);
		Assert.True (Game.Shows (Hint));
		Assert.True (Screen.lockCursor);
		Host.Wait (1);
		Assert.Equal (0.51, Alpha (), 0.001);
		Host.Click (640, 200);
		Assert.Null (Host.Find ("hint"));
		Host.Wait (0.5f);
		Assert.Equal (0.25, Alpha (), 0.001);
		Host.Click (294, 400);
		Host.Wait (1);
		Assert.True (Alpha () <= 0);
		Host.Key ("Escape");
		Assert.False (Screen.lockCursor);
	}

	/// <summary>
	/// textColor is private, so its alpha is read by reflection.
	/// </summary>
	static float Alpha ()
	{
		FieldInfo color = typeof (ControlsTutorial).GetField ("textColor", BindingFlags.NonPublic | BindingFlags.Instance);
		return ((Color)color.GetValue (Game.Get<ControlsTutorial> ("ControlsTutorial"))).a;
	}
}
