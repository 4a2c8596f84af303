/*
 * Runs the game's scripts in the scene that BusScene builds and checks what they leave in
 * PlayerPrefs, the static flags and clocks, the objects' active states, the cameras and the bus's
 * velocity. Each test resets the shared statics, loads level 6 through the Start helper, then
 * drives it with Run, Press and Click, as the program's commands do. Because Run advances
 * Time.deltaTime by BusScene.Step (0.125 s) per frame, counts of frames and seconds in the
 * expected values come out exact. The final test uses the press adapter on a bare object, outside
 * any scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts run in the scene that examples/BusScene builds, started and run as the program does,
// with touches sent as NGUI's OnPress and OnClick messages. hud 1 is GamePlayPanal, 2 GamePlayPanal2.
public class ScriptTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this constructor puts every static the scripts
	/// read or write back to its starting value before each one; the clocks restart at their full
	/// Mtime.
	/// </summary>
	public ScriptTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		BusStop.num = 0;
		BusStop.BusHitted = false;
		BusStop2.BusHitted = false;
		GamePlayPanal.Ttime = GamePlayPanal.Mtime;
		GamePlayPanal.barTime = 0;
		GamePlayPanal2.Ttime = GamePlayPanal2.Mtime;
		GamePlayPanal2.barTime = 0;
		variablesClass2.position = new Vector3();
		variablesClass2.rotation = new Quaternion();
		variablesClass2.nextpositionsave = false;
	}

	/// <summary>
	/// s9Arraow through s16Arraow: Range(9, 8) yields 9 to 16.
	/// </summary>
	static readonly string[] Arrows = Enumerable.Range(9, 8).Select(i => "s" + i + "Arraow").ToArray();

	// Loads the game scene as the program does, with the named objects hidden before its scripts start.
	static BusScene Start(int hud, params string[] hidden)
	{
		// LoadLevel clears GameObject.scene, so FindGameObjectWithTag sees only this scene's
		// objects, and the flag is then cleared so a later isLoadingLevel of true can only come
		// from a script.
		Application.LoadLevel(6);
		Application.isLoadingLevel = false;
		BusScene scene = new BusScene(hud);
		// Hiding these before Start lets a test prove that Start itself turns them back on.
		foreach (string name in hidden)
			scene.Find(name).SetActive(false);
		scene.Send("Start");
		return scene;
	}

	static bool Active(BusScene scene, string name)
	{
		return scene.Find(name).activeSelf;
	}

	static string Label(BusScene scene, string name)
	{
		return scene.Find(name).GetComponent<UILabel>().text;
	}

	static float Speed(BusScene scene)
	{
		// Signed speed along the heading, the same dot product CarControl uses, so reversing reads
		// negative.
		return Vector3.Dot(scene.bus.rigidbody.velocity, scene.bus.transform.forward);
	}

	// Flags left set by an earlier session are cleared; Manual's settings win when both are 1.
	[Theory]
	[InlineData(1, 1, 0, 1, 0, false)]
	[InlineData(1, 0, 1, 0, 0, true)]
	[InlineData(1, 1, 1, 0, 0, true)]
	[InlineData(2, 1, 0, 1, 0, false)]
	[InlineData(2, 0, 1, 0, 0, true)]
	public void StartUpPicksDashboardAndCameraButtonByGear(int hud, int auto, int manual, int dashBoard, int dashBoard1, bool front)
	{
		// Both dashboard flags start at 1 so the expected values show which ones Start clears.
		PlayerPrefs.SetInt("DashBoard", 1);
		PlayerPrefs.SetInt("DashBoard1", 1);
		PlayerPrefs.SetInt("Auto", auto);
		PlayerPrefs.SetInt("Manual", manual);
		BusScene scene = Start(hud, front ? "frontCameraButton" : "backCameraButton", "PauseBtn");
		Assert.True(Active(scene, "PauseBtn"));
		Assert.Equal(dashBoard, PlayerPrefs.GetInt("DashBoard"));
		Assert.Equal(dashBoard1, PlayerPrefs.GetInt("DashBoard1"));
		Assert.Equal(front, Active(scene, "frontCameraButton"));
		Assert.Equal(!front, Active(scene, "backCameraButton"));
	}

	// SoundOff wins over SoundOn, which plays at half the music level; with neither the stored vol stays.
	[Theory]
	[InlineData(1, 1, 1, 0f)]
	[InlineData(1, 0, 1, 0.4f)]
	[InlineData(1, 0, 0, 0.3f)]
	[InlineData(2, 1, 0, 0f)]
	[InlineData(2, 0, 1, 0.4f)]
	public void StartUpSetsVolumeAndFlags(int hud, int soundOff, int soundOn, float volume)
	{
		PlayerPrefs.SetFloat("vol", 0.3f);
		PlayerPrefs.SetFloat("music", 0.8f);
		PlayerPrefs.SetInt("SoundOff", soundOff);
		PlayerPrefs.SetInt("SoundOn", soundOn);
		// Both stop flags start true to show that Start clears the one its panel uses.
		BusStop.BusHitted = BusStop2.BusHitted = true;
		Start(hud);
		Assert.Equal(volume, AudioListener.volume);
		Assert.Equal(hud == 1 ? 1 : 0, PlayerPrefs.GetInt("AutoSteer"));
		Assert.Equal(1, PlayerPrefs.GetInt("AdsGamePlayIn"));
		Assert.False(hud == 1 ? BusStop.BusHitted : BusStop2.BusHitted);
	}

	[Theory]
	[InlineData(1, "120", 0.8f, " 15")]
	[InlineData(2, "90", 0.75f, "7")]
	public void FramesCountDownAndShowSpeedAndDashboards(int hud, string time, float left, string speed)
	{
		// Run(30) is 240 frames; on GamePlayPanal the clock goes 150 to 120 and the slider to
		// 120/150 = 0.8, on GamePlayPanal2 120 to 90 and 90/120 = 0.75.
		BusScene scene = Start(hud, "dashBoardTexture1", "mapCamera");
		PlayerPrefs.SetInt("DashBoard1", 1);
		scene.bus.rigidbody.velocity = new Vector3(0, 0, 7.3f);
		scene.Run(30);
		Assert.Equal(time, Label(scene, "TimeLable"));
		Assert.Equal(left, scene.Find("TimeSlider").GetComponent<UISlider>().sliderValue);
		Assert.Equal(speed, Label(scene, "SpeedLable"));
		Assert.False(Active(scene, "dashBoardTexture"));
		Assert.True(Active(scene, "dashBoardTexture1"));
		Assert.True(Active(scene, "mapCamera"));
		PlayerPrefs.SetInt("DashBoard", 1);
		PlayerPrefs.SetInt("DashBoard1", 0);
		// One frame is enough for the dashboards to follow the flags changed mid-game.
		scene.Run(BusScene.Step);
		Assert.True(Active(scene, "dashBoardTexture"));
		Assert.False(Active(scene, "dashBoardTexture1"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void ClockHoldsWhileBusHitted(int hud)
	{
		BusScene scene = Start(hud);
		scene.Run(10);
		if (hud == 1)
			BusStop.BusHitted = true;
		else
			BusStop2.BusHitted = true;
		scene.Run(10);
		// Only the first 10 s count: 150 - 10 = 140, or 120 - 10 = 110.
		Assert.Equal(hud == 1 ? "140" : "110", Label(scene, "TimeLable"));
	}

	[Theory]
	[InlineData(1, 150)]
	[InlineData(2, 120)]
	public void TimeOutShowsTheLosePanel(int hud, float limit)
	{
		BusScene scene = Start(hud);
		// 149.875 s is one frame short of the limit, so the clock has not yet run out.
		scene.Run(limit - BusScene.Step);
		Assert.True(Active(scene, "GamePanal"));
		scene.Run(BusScene.Step);
		Assert.False(Active(scene, "GamePanal"));
		Assert.False(Active(scene, "PauseBtn"));
		Assert.False(Active(scene, "mapCamera"));
		Assert.True(Active(scene, "LosePanal"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("LosePanalOccur"));
		// The frozen game runs the time-out once, not every frame.
		PlayerPrefs.SetInt("LosePanalOccur", 0);
		// With timeScale 0 each of these 8 frames has deltaTime 0.
		scene.Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("LosePanalOccur"));
	}

	// The racing pad speeds the bus up frame by frame while held, forwards in Drive, backwards in
	// Reverse, and not at all in neither; once released the bus keeps its speed.
	[Theory]
	[InlineData(1, "Drive", 5)]
	[InlineData(1, "Reverse", -5)]
	[InlineData(1, "", 0)]
	[InlineData(2, "Drive", 5)]
	[InlineData(2, "Reverse", -5)]
	public void RacingPadFollowsTheGear(int hud, string gear, float speed)
	{
		// The empty gear sets neither Drive nor Reverse.
		PlayerPrefs.SetInt(gear, 1);
		BusScene scene = Start(hud);
		scene.Press("RacingPad", true);
		scene.Run(0.5f);
		// CarControl adds 5 × 0.125 = 0.625 per frame; 4 frames make 2.5, half the 5 reached after
		// 8.
		Assert.Equal(speed / 2, Speed(scene));
		scene.Run(0.5f);
		Assert.Equal(speed, Speed(scene));
		scene.Press("RacingPad", false);
		scene.Run(1);
		Assert.Equal(speed, Speed(scene));
	}

	[Theory]
	[InlineData(1, "Drive", 5)]
	[InlineData(1, "Reverse", -5)]
	[InlineData(2, "Drive", 5)]
	[InlineData(2, "Reverse", -5)]
	public void BrakePadSlowsTheBusToAStandstill(int hud, string gear, float speed)
	{
		PlayerPrefs.SetInt(gear, 1);
		BusScene scene = Start(hud);
		scene.bus.rigidbody.velocity = new Vector3(0, 0, speed);
		scene.Press("BrakePad", true);
		// Braking takes 10 × 0.125 = 1.25 per frame, so 2 frames bring 5 to 2.5 and -5 to -2.5.
		scene.Run(0.25f);
		Assert.Equal(speed / 2, Speed(scene));
		scene.Run(1);
		// MoveTowards stops at 0 rather than passing it, however many frames follow.
		Assert.Equal(0, Speed(scene));
		scene.Press("BrakePad", false);
		scene.Press("RacingPad", true);
		scene.Run(0.5f);
		// After the stop the pad speeds up from 0 as in RacingPadFollowsTheGear, in the gear's
		// direction.
		Assert.Equal(speed / 2, Speed(scene));
	}

	[Theory]
	[InlineData(1, "149")]
	[InlineData(2, "119")]
	public void PauseStopsTheGame(int hud, string time)
	{
		BusScene scene = Start(hud);
		scene.Run(1);
		scene.Click("PauseBtn");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active(scene, "PausePanal"));
		Assert.False(Active(scene, "GamePanal"));
		Assert.False(Active(scene, "mapCamera"));
		scene.Run(5);
		// One second ran before the pause; the 40 paused frames have deltaTime 0, so the clock
		// stays one second down.
		Assert.Equal(time, Label(scene, "TimeLable"));
	}

	/// <summary>
	/// front is the dashboard view: dashBoardCamera on, outerCamera off, and only the back button
	/// shown.
	/// </summary>
	static void AssertView(BusScene scene, bool front, int dashBoard, int dashBoard1)
	{
		Assert.Equal(front, scene.Find("dashBoardCamera").GetComponent<Camera>().enabled);
		Assert.Equal(!front, scene.Find("outerCamera").GetComponent<Camera>().enabled);
		Assert.Equal(!front, Active(scene, "frontCameraButton"));
		Assert.Equal(front, Active(scene, "backCameraButton"));
		Assert.Equal(dashBoard, PlayerPrefs.GetInt("DashBoard"));
		Assert.Equal(dashBoard1, PlayerPrefs.GetInt("DashBoard1"));
	}

	// Front sets the gear's dashboard flag, and on GamePlayPanal clears the other one.
	[Theory]
	[InlineData(1, "Auto", 1, 0)]
	[InlineData(1, "Manual", 0, 1)]
	[InlineData(2, "Auto", 1, 1)]
	[InlineData(2, "Manual", 1, 1)]
	public void CameraButtonsSwitchBetweenDashboardAndOuterView(int hud, string gear, int dashBoard, int dashBoard1)
	{
		PlayerPrefs.SetInt(gear, 1);
		BusScene scene = Start(hud);
		scene.Click("backCameraButton");
		AssertView(scene, false, 0, 0);
		// These flags are set opposite to what the gear wants, so the view after the front click
		// shows the button rewriting them.
		PlayerPrefs.SetInt("DashBoard", gear == "Auto" ? 0 : 1);
		PlayerPrefs.SetInt("DashBoard1", gear == "Auto" ? 1 : 0);
		scene.Click("frontCameraButton");
		AssertView(scene, true, dashBoard, dashBoard1);
		scene.Click("backCameraButton");
		AssertView(scene, false, 0, 0);
	}

	// Missions 2 to 8 are recorded under changeposition, 9 to 16 under changeposition2.
	[Theory]
	[InlineData(2, "changeposition", 1)]
	[InlineData(3, "changeposition", 1)]
	[InlineData(4, "changeposition", 1)]
	[InlineData(5, "changeposition", 1)]
	[InlineData(6, "changeposition", 1)]
	[InlineData(7, "changeposition", 1)]
	[InlineData(8, "changeposition", 1)]
	[InlineData(9, "changeposition2", 1)]
	[InlineData(10, "changeposition2", 1)]
	[InlineData(11, "changeposition2", 1)]
	[InlineData(12, "changeposition2", 1)]
	[InlineData(13, "changeposition2", 1)]
	[InlineData(14, "changeposition2", 1)]
	[InlineData(15, "changeposition2", 1)]
	[InlineData(16, "changeposition2", 1)]
	[InlineData(12, "changeposition", 0)]
	[InlineData(3, "", 0)]
	public void NextMissionRecordsTheLevelCleared(int num, string flag, int cleared)
	{
		PlayerPrefs.SetInt(flag, 1);
		// The click is expected to advance num by one, from num - 1 to num.
		BusStop.num = num - 1;
		Start(1).Click("btnNextMission");
		Assert.Equal(num, BusStop.num);
		Assert.Equal(cleared, PlayerPrefs.GetInt("LevelCleared" + num));
	}

	[Fact]
	public void NextMissionRestartsBothClocksAndLoadsTheGameScene()
	{
		// Mission 7 advances to 8, which the test expects to set changeposition2 as well.
		PlayerPrefs.SetInt("changeposition", 1);
		BusStop.num = 7;
		BusScene scene = Start(1);
		scene.Run(10);
		GamePlayPanal2.Ttime = 100;
		GamePlayPanal2.barTime = 20;
		// Pausing first and showing LevelPanal lets the test see the click restore timeScale to 1
		// and hide the panel again.
		scene.Click("PauseBtn");
		scene.Find("LevelPanal").SetActive(true);
		scene.Click("btnNextMission");
		Assert.Equal(1, PlayerPrefs.GetInt("changeposition2"));
		// Both panels' clocks are expected back at their limits, 150 and 120, although only
		// GamePlayPanal was running.
		Assert.Equal(150, GamePlayPanal.Ttime);
		Assert.Equal(0, GamePlayPanal.barTime);
		Assert.Equal(120, GamePlayPanal2.Ttime);
		Assert.Equal(0, GamePlayPanal2.barTime);
		Assert.True(Active(scene, "GamePanal"));
		Assert.False(Active(scene, "LevelPanal"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuUnpausesAndLoadsLevel0()
	{
		BusScene scene = Start(1);
		scene.Click("PauseBtn");
		scene.Click("MainMenuButton");
		Assert.Equal(1, Time.timeScale);
		// 0 is not level 6, so the program's Load would report it missing instead of building a
		// scene.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(10, 90)]
	[InlineData(11, 270)]
	[InlineData(12, 180)]
	[InlineData(13, 0)]
	[InlineData(14, 180)]
	[InlineData(15, -90)]
	[InlineData(16, -90)]
	public void ResumePlacesTheBusAtThePreviousStop(int num, float yaw)
	{
		PlayerPrefs.SetInt("changeposition2", 1);
		BusStop.num = num;
		variablesClass2.nextpositionsave = true;
		BusScene scene = Start(1, Arrows);
		Transform bus = scene.bus.transform;
		// BusScene places stop i at (10i, 0, 5i), so the bus is expected at the previous mission's
		// stop, which is then hidden.
		GameObject stop = scene.Find("stop" + (num - 1) + "Position");
		Assert.Equal(stop.transform.position, bus.position);
		Assert.Equal(yaw, bus.rotation.eulerAngles.y);
		Assert.False(stop.activeSelf);
		for (int i = 9; i <= 16; i++)
			Assert.Equal(i == num, Active(scene, "s" + i + "Arraow"));
		// The pose the bus was given is also expected to be stored as the snapshot, with the
		// request flag cleared.
		Assert.Equal(bus.position, variablesClass2.position);
		Assert.Equal(bus.rotation, variablesClass2.rotation);
		Assert.False(variablesClass2.nextpositionsave);
	}

	// Mission 9 only sets the arrows; without changeposition2 nothing changes. Both snapshot the bus
	// and drop a save left over from the scene before.
	[Theory]
	[InlineData(1, 9)]
	[InlineData(0, 12)]
	public void ResumeLeavesTheBusWhereItStands(int changeposition2, int num)
	{
		PlayerPrefs.SetInt("changeposition2", changeposition2);
		BusStop.num = num;
		// A leftover snapshot at (1, 2, 3) and 45°, which Start is expected to overwrite with the
		// bus's pose at the origin.
		variablesClass2.position = new Vector3(1, 2, 3);
		variablesClass2.rotation.eulerAngles = new Vector3(0, 45, 0);
		variablesClass2.nextpositionsave = true;
		BusScene scene = Start(1, Arrows);
		Transform bus = scene.bus.transform;
		Assert.Equal(new Vector3(), bus.position);
		Assert.Equal(bus.position, variablesClass2.position);
		Assert.Equal(bus.rotation, variablesClass2.rotation);
		Assert.False(variablesClass2.nextpositionsave);
		for (int i = 9; i <= 16; i++)
		{
			Assert.True(Active(scene, "stop" + i + "Position"));
			Assert.Equal(changeposition2 == 1 && i == 9, Active(scene, "s" + i + "Arraow"));
		}
	}

	[Fact]
	public void NextPositionSaveTakesOneSnapshot()
	{
		BusScene scene = Start(1);
		Transform bus = scene.bus.transform;
		bus.position = new Vector3(1, 2, 3);
		// Without nextpositionsave a frame takes no snapshot, so the stored position stays at
		// zero.
		scene.Run(BusScene.Step);
		Assert.Equal(new Vector3(), variablesClass2.position);
		variablesClass2.nextpositionsave = true;
		bus.rotation.eulerAngles = new Vector3(0, 45, 0);
		scene.Run(BusScene.Step);
		Assert.Equal(bus.position, variablesClass2.position);
		Assert.Equal(bus.rotation, variablesClass2.rotation);
		Assert.False(variablesClass2.nextpositionsave);
		bus.position = new Vector3(4, 5, 6);
		// After one snapshot the flag is off, so moving the bus again leaves (1, 2, 3) stored.
		scene.Run(BusScene.Step);
		Assert.Equal(new Vector3(1, 2, 3), variablesClass2.position);
	}

	[Fact]
	public void AdaptedPressListenerCallsTheCallbackOnPressAndRelease()
	{
		List<GameObject> calls = new List<GameObject>();
		GameObject pad = new GameObject("pad");
		// calls.Add receives the pressed object on every OnPress, whatever its bool, so one press
		// and one release record the pad twice.
		UIEventListener.Get(pad).onPress = CompilerGenerated.BoolDelegateAdapter.Adapt(calls.Add);
		pad.SendMessage("OnPress", true);
		pad.SendMessage("OnPress", false);
		Assert.Equal(new[] { pad, pad }, calls);
	}
}
