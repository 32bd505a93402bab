/*
 * Tests for the driving levels, mostly started through Game.Drive, which loads a scene, waits out
 * its cut-scene, taps the skip button and returns the bus's CanControlScript. Each test then feeds
 * touches, keys and collisions, or sets wheel rpm and transform positions directly, and checks
 * what the scripts compute: torques, steering, the HUD, the pause and end screens, the cameras and
 * the cut-scene actors. One frame is 0.02 s of game time, so PlayerLoop.Run(1) is 50 frames. Pairs
 * of waits such as 14.9 s and then 0.2 s bracket a timed event to within about a tenth of a
 * second.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void AcceleratorUpToTopSpeedBrakeAndHandbrake()
	{
		CanControlScript bus = Game.Drive();
		// (1190,630) is the accelerator. Holding it with Stationary gives the rear motor torque.
		// Raising FL.rpm to 400 counts as top speed, so the torque is cut back to 0.
		Game.Touch(1190, 630, TouchPhase.Began);
		Game.Touch(1190, 630, TouchPhase.Stationary);
		Assert.Equal(500, bus.RR.motorTorque);
		bus.FL.rpm = 400;
		Game.Touch(1190, 630, TouchPhase.Stationary);
		Assert.Equal(72, bus.CurrentSpeed);
		Assert.Equal(0, bus.RR.motorTorque);
		Game.Touch(1190, 630, TouchPhase.Ended);
		// Releasing the accelerator leaves a light brake of 10. (1040,630) is the brake pedal,
		// which applies 100 only while held.
		Assert.Equal(10, bus.FL.brakeTorque);
		Game.Touch(1040, 630, TouchPhase.Began);
		Game.Touch(1040, 630, TouchPhase.Stationary);
		Assert.Equal(100, bus.RL.brakeTorque);
		Game.Touch(1040, 630, TouchPhase.Ended);
		Assert.Equal(0, bus.RL.brakeTorque);
		// Space is read through the key state rather than a touch, so a full frame is run for each
		// change.
		Input.SetKey(KeyCode.Space, true);
		PlayerLoop.Frame();
		Assert.Equal(100, bus.FR.brakeTorque);
		Input.SetKey(KeyCode.Space, false);
		PlayerLoop.Frame();
		Assert.Equal(0, bus.FR.brakeTorque);
	}

	[Fact]
	public void ReverseTogglesOncePerPressAndDrivesBackToItsTopSpeed()
	{
		CanControlScript bus = Game.Drive();
		// (1190,500) is the reverse button. Three Stationary frames on the same press must flip
		// Reverse only once, and a later separate tap flips it back.
		Game.Touch(1190, 500, TouchPhase.Began);
		for (int i = 0; i < 3; i++)
			Game.Touch(1190, 500, TouchPhase.Stationary);
		Assert.True(bus.Reverse);
		Assert.Equal(-500, bus.FL.motorTorque);
		// An rpm of -150 counts as the reverse top speed, so the motor torque drops to 0.
		bus.FL.rpm = -150;
		Game.Touch(1190, 500, TouchPhase.Stationary);
		Assert.Equal(0, bus.FL.motorTorque);
		Game.Tap(1190, 500);
		Assert.False(bus.Reverse);
	}

	[Fact]
	public void WheelMeshesSpinWithTheirOwnWheelPitchAndSoundFollowSettings()
	{
		CanControlScript bus = Game.Drive();
		// Run(0.04f) is two 0.02 s frames. 60 rpm is 360 degrees per second, which makes 14.4
		// degrees in 0.04 s. FL at 100 rpm turns 600 degrees per second, which makes 24 degrees.
		// RR is left at 0 rpm, which shows that each mesh follows its own wheel.
		bus.RL.rpm = 60;
		bus.FL.rpm = 100;
		PlayerLoop.Run(0.04f);
		Assert.Equal(14.4f, bus.RL_Transform.localEulerAngles.x, 2);
		Assert.Equal(0, bus.RR_Transform.localEulerAngles.x, 2);
		Assert.Equal(24, bus.FL_Transform.localEulerAngles.x, 2);
		Assert.Equal(1.9f, bus.audio.pitch, 3);
		Assert.False(bus.audio.mute);
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerLoop.Frame();
		Assert.True(bus.audio.mute);
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsAndIsDrawnRotated()
	{
		CanControlScript bus = Game.Drive();
		// The wheel texture is drawn at (26,424,256,256), so its centre is (154,552). The first
		// touch is straight above the centre and the move ends straight to its right, a quarter
		// turn clockwise. That 90-degree wheel angle shows up as a 4.5-degree front steer angle
		// and the same yaw on the FR mesh.
		Game.Touch(154, 440, TouchPhase.Began);
		Game.Touch(260, 552, TouchPhase.Moved);
		Game.Touch(260, 552, TouchPhase.Stationary);
		Assert.Equal(4.5f, bus.FL.steerAngle, 2);
		Assert.Equal(4.5f, bus.FR_Transform.localEulerAngles.y, 2);
		Assert.True(Game.Drawn("texture steeringWheelTexture (26,424,256,256) rotated 90"));
	}

	[Fact]
	public void SteeringWheelClampsAndSpringsBack()
	{
		CanControlScript bus = Game.Drive();
		// Circle makes two full turns, 720 degrees, around the wheel centre (154,552). The steer
		// angle still stops at its limit of 25.
		Game.Touch(180, 455, TouchPhase.Began);
		Game.Circle(154, 552);
		Game.Touch(180, 455, TouchPhase.Ended);
		Assert.Equal(25, bus.steerAngle);
		// After the release the angle springs back: about 15.2 one second later and exactly 0
		// within three seconds.
		PlayerLoop.Run(1);
		Assert.Equal(15.2f, bus.steerAngle, 1);
		PlayerLoop.Run(2);
		Assert.Equal(0, bus.steerAngle);
	}

	[Fact]
	public void HudCountsCrashesAndTheSixthEndsTheGame()
	{
		CanControlScript bus = Game.Drive();
		Assert.True(Game.Drawn("label 0 \"TIMER: 01:59:"));
		// The bus is given a 30-degree roll. The tap at (50,300) rights it, keeping the 90-degree
		// heading and making up vertical again, so up.x is 0.
		bus.transform.rotation = Quaternion.Euler(0, 90, 30);
		Game.Tap(50, 300);
		Assert.Equal(90, bus.transform.eulerAngles.y, 1);
		Assert.Equal(0, bus.transform.up.x, 3);
		// Each of the first five trafficCar hits raises the counter and plays the crash sound. The
		// sixth brings up the GOBG game-over screen and sets timeScale to 0.
		for (int i = 0; i < 5; i++)
			Game.Hit("Bus", "trafficCar");
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("label 0 \"CRASHED:5\""));
		Assert.Equal(5, PlayerLoop.printed.FindAll(l => l == "sound CarCrash").Count);
		Game.Hit("Bus", "trafficCar");
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("texture GOBG"));
		Assert.Equal(0, Time.timeScale);
		// (700,580) on the game-over screen restarts. The scene 2 line is then printed twice, once
		// from Drive and once from the reload, and timeScale is back to 1.
		Game.Tap(700, 580);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, PlayerLoop.printed.FindAll(l => l == "scene 2").Count);
	}

	[Fact]
	public void TimeRunningOutEndsTheGameAndMenuLeaves()
	{
		CanControlScript bus = Game.Drive();
		// 75.5 seconds left is shown as 01:15. A timer of 0.01 runs out within one 0.02 s frame,
		// and the same GOBG screen's (1000,580) button leads to the menu, level 1.
		bus.GoalTimer = 75.5f;
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("label 0 \"TIMER: 01:15:"));
		bus.GoalTimer = 0.01f;
		PlayerLoop.Frame();
		Assert.True(Game.Drawn("texture GOBG"));
		Game.Tap(1000, 580);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BusStopSwitchesToTheRecordingCameraAndCompletesTheLevel()
	{
		CanControlScript bus = Game.Drive();
		// The BusStop trigger swaps to the recording camera at once. The level-complete screen
		// LCBG appears between 14.9 and 15.1 seconds later, and level1cleared is stored with it.
		// (850,590) then loads level 3.
		Game.Hit("Bus", "BusStop", true);
		Assert.True(bus.record_scene_camera.activeSelf);
		Assert.False(bus.main_camera.activeSelf);
		PlayerLoop.Run(14.9f);
		Assert.False(Game.Drawn("texture LCBG"));
		PlayerLoop.Run(0.2f);
		Assert.True(Game.Drawn("texture LCBG"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1cleared"));
		Game.Tap(850, 590);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void EnemyHitCompletesTheLevelOfItsScene()
	{
		// Scene 4 is the level whose completion sets level3cleared and leaves level2cleared unset.
		// Its retry button (700,590) reloads scene 4, so that scene's line is printed twice.
		Game.Drive(4);
		Game.Hit("Bus", "enemy");
		PlayerLoop.Run(15.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("level3cleared"));
		Assert.Equal(0, PlayerPrefs.GetInt("level2cleared"));
		Game.Tap(700, 590);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(2, PlayerLoop.printed.FindAll(l => l == "scene 4").Count);
	}

	[Fact]
	public void EscapePausesTimeUntilResume()
	{
		CanControlScript bus = Game.Drive();
		// Because the stub's deltaTime is fixedDeltaTime times timeScale, a timeScale of 0 keeps
		// GoalTimer unchanged over a whole second of frames. (800,590) resumes it.
		Game.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Drawn("texture GPBG"));
		float left = bus.GoalTimer;
		PlayerLoop.Run(1);
		Assert.Equal(left, bus.GoalTimer);
		Game.Tap(800, 590);
		Assert.Equal(1, Time.timeScale);
		PlayerLoop.Frame();
		Assert.True(bus.GoalTimer < left);
	}

	[Fact]
	public void PauseButtonThenRestartOrMenu()
	{
		Game.Drive();
		// (1220,60) is the pause button. On its panel (600,590) restarts scene 2 and (950,590)
		// goes to the menu. Drive is called again between them to get back to a running level.
		Game.Tap(1220, 60);
		Assert.Equal(0, Time.timeScale);
		Game.Tap(600, 590);
		Assert.Equal(2, PlayerLoop.printed.FindAll(l => l == "scene 2").Count);
		Assert.Equal(1, Time.timeScale);
		Game.Drive();
		Game.Tap(1220, 60);
		Game.Tap(950, 590);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AntiRollBarPushesTheCompressedSideUp()
	{
		CanControlScript bus = Game.Drive();
		// The stub clears Rigidbody.force at the start of each frame, so the force read after this
		// single frame comes only from the anti-roll step with these two wheel heights.
		bus.FL.transform.position = new Vector3(-1, 0.59f, 2);
		bus.FR.transform.position = new Vector3(1, 2, 2);
		PlayerLoop.Frame();
		Assert.InRange(bus.rigidbody.force.y, 3490, 3510);
	}

	[Fact]
	public void CameraCyclesFollowOrbitAndFree()
	{
		CanControlScript bus = Game.Drive();
		GameObject cam = GameObject.Find("Main Camera");
		Assert.Equal(-10, cam.transform.position.z, 2);
		Assert.Equal(1 + 10 / 3f, cam.transform.position.y, 2);
		// Each C press moves the camera one step through the cycle follow, orbit, free (both
		// scripts disabled), and back to follow.
		Game.Key(KeyCode.C);
		Assert.True(cam.GetComponent<MouseOrbit>().enabled);
		Assert.False(cam.GetComponent<SmoothFollow>().enabled);
		Game.Key(KeyCode.C);
		Assert.False(cam.GetComponent<MouseOrbit>().enabled);
		Assert.False(cam.GetComponent<SmoothFollow>().enabled);
		Game.Key(KeyCode.C);
		Assert.True(cam.GetComponent<SmoothFollow>().enabled);
	}

	[Fact]
	public void CutSceneSkipBriefingReporterAndScreenshot()
	{
		// Load alone leaves the cut-scene running. Button 38 appears between 4.9 and 5.1 seconds.
		// Button 35 appears by ten seconds, and tapping it at (1000,560) moves on to the reporter
		// scene. main_game exists about four seconds later, and F saves a screenshot.
		Game.Load(2);
		GameObject mission = GameObject.Find("mission_scene");
		Assert.True(Game.Printed("analytics screen Level: 2"));
		PlayerLoop.Run(4.9f);
		Assert.False(Game.Drawn("button 38"));
		PlayerLoop.Run(0.2f);
		Assert.True(Game.Drawn("button 38"));
		PlayerLoop.Run(5);
		Assert.True(Game.Drawn("button 35"));
		Game.Tap(1000, 560);
		PlayerLoop.Frame();
		Assert.True(GameObject.Find("reporter_scene"));
		Assert.False(mission.activeSelf);
		PlayerLoop.Run(4.1f);
		Assert.True(GameObject.Find("main_game"));
		Game.Key(KeyCode.F);
		Assert.True(Game.Printed("screenshot Screenshot1.png"));
	}

	[Fact]
	public void MissionActorsShootSwapShowTheCarAndSwitchCameras()
	{
		Game.Load(2);
		movescript runner = Game.Get<movescript>("movescript");
		Assert.Equal("run", runner.animation.playing);
		Assert.True(Game.Printed("sound footsteps"));
		// A hit on a point tag makes the runner shoot. The second death object appears within 2.1
		// seconds, and the static fire flag is cleared again.
		Game.Hit("movescript", "point");
		PlayerLoop.Frame();
		Assert.Equal("shoot_SRife", runner.animation.playing);
		Assert.True(runner.man_death.activeSelf);
		PlayerLoop.Run(2.1f);
		Assert.True(runner.man_death2.activeSelf);
		Assert.False(movescript.fire);
		movescript1 runner2 = Game.Get<movescript1>("movescript1");
		Assert.False(runner2.Car.activeSelf);
		Game.Hit("movescript1", "enemy");
		Assert.True(runner2.Car.activeSelf);
		istrigger ragdoll = Game.Get<istrigger>("istrigger");
		Game.Hit("istrigger", "Untagged");
		Assert.True(ragdoll.ragdol.activeSelf && ragdoll.cam2.activeSelf && !ragdoll.normal.activeSelf);
		anim_script walker = Game.Get<anim_script>("anim_script");
		// Moving point1 far along +x makes the walker turn to face that way within five seconds.
		walker.point1.position = new Vector3(50, 0, 0);
		PlayerLoop.Run(5);
		Assert.True(walker.transform.forward.x > 0.9f);
		activate_camcorder camcorder = Game.Get<activate_camcorder>("activate_camcorder");
		Assert.True(camcorder.cam2.activeSelf && !camcorder.cam1.activeSelf);
		Assert.True(Game.Get<activatecamera>("activatecamera").camera.activeSelf);
		Assert.False(Game.Get<deactivate>("deactivate").camera.activeSelf);
		Assert.False(Game.Get<car_dactivate>("car_dactivate").Car.activeSelf);
	}

	[Fact]
	public void ReporterPropsTalkOrbitCycleColourAndStopSound()
	{
		Game.Load(2);
		PlayerLoop.Run(10);
		// This reaches the reporter scene the same way as the cut-scene test: ten seconds of
		// cut-scene, then a tap on (1000,560).
		Game.Tap(1000, 560);
		PlayerLoop.Run(0.04f);
		Assert.Equal("talking", Game.Get<Animation>("playanim").playing);
		Assert.Equal("talking_main", Game.Get<Animation>("play_anim_main").playing);
		changecolor colour = Game.Get<changecolor>("changecolor");
		// Sixty frames are 1.2 s, more than twice the 0.5 s duration. The red channel must come
		// close to the white end colour at some point in that time.
		colour.colorEnd = new Color(1, 1, 1);
		colour.duration = 0.5f;
		float most = 0;
		for (int i = 0; i < 60; i++)
		{
			PlayerLoop.Frame();
			most = System.Math.Max(most, colour.rend.material.color.r);
		}
		Assert.True(most > 0.98f);
		cam_rotat cam = Game.Get<cam_rotat>("cam_rotat");
		Vector3 look = (cam.point1.position + new Vector3(0, 4, 0) - cam.transform.position).normalized;
		Assert.Equal(look.y, cam.transform.forward.y, 3);
		AudioSource sound = Game.Get<AudioSource>("soundscript");
		sound.Play();
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerLoop.Frame();
		Assert.False(sound.isPlaying);
		// The reload runs with SoundOn still False, so no footsteps sound line may be printed.
		PlayerLoop.printed.Clear();
		Application.LoadLevel(2);
		PlayerLoop.Frame();
		Assert.False(Game.Printed("sound footsteps"));
	}

	[Fact]
	public void ArrowBobsBetweenItsHeights()
	{
		Game.Drive();
		Transform arrow = GameObject.Find("Arrow").transform;
		float low = 999, high = 0;
		// 100 frames are two seconds of bobbing. The lowest and highest heights seen must land
		// near 303.5 and 305.
		for (int i = 0; i < 100; i++)
		{
			PlayerLoop.Frame();
			low = System.Math.Min(low, arrow.position.y);
			high = System.Math.Max(high, arrow.position.y);
		}
		Assert.InRange(low, 303.4f, 303.6f);
		Assert.InRange(high, 304.9f, 305.1f);
	}
}
