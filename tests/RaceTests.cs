/*
 * Exercises the race scene: the start sequence and countdown, lap counting over checkpoints,
 * position ranking, end-of-race rewards, game over, control choice, pause and quit panels, scene
 * reloads, camera toggling, drift slow motion and two small scene helpers. Some tests load a race
 * directly with Game.Race, which returns its General. Others come through the menu with Game.Play
 * and SelectButton when the reward or ad path is under test. Trigger entries are simulated with
 * Game.Enter. Static fields such as LapCheckPoint.gameover, General's steering flags and the
 * Positions names are set or read directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests {
	/// <summary>
	/// Six player cars and five enemy cars, 11 in all, used to check that the whole field is frozen
	/// or released together.
	/// </summary>
	static readonly string[] Cars = { "PlayerCar1", "PlayerCar2", "PlayerCar3", "PlayerCar4", "PlayerCar5", "PlayerCar6", "EnemyCar1", "EnemyCar2", "EnemyCar3", "EnemyCar4", "EnemyCar5" };

	static void PassAllCheckpoints(string car) {
		// Enters Checkpoint1 through Checkpoint141 in order for one car, standing in for a full
		// lap of the track.
		for (int i = 1; i <= 141; i++) Game.Enter("Checkpoint" + i, car);
	}

	/// <summary>
	/// Puts the given sideways slip on the car's wheel contact, then runs one 0.02-second frame so
	/// the drift logic reads it.
	/// </summary>
	static void Drift(string car, float slip) {
		WheelHit hit = new WheelHit();
		hit.sidewaysSlip = slip;
		Game.Find<WheelCollider>(car).SetGroundHit(hit);
		Engine.RunFrame(0.02f);
	}

	[Fact]
	public void StartPanelThenCountdownThenEveryCarGoesAtTheEnd() {
		Game.Reset();
		Game.Race(1);
		// The start panel is still hidden at 9.9 seconds and has begun to show by 10.4.
		Game.Run(9.9f);
		Assert.Equal(0, Game.Find<UIPanel>("StartPanel").alpha);
		Game.Run(0.5f);
		Assert.True(Game.Find<UIPanel>("StartPanel").alpha > 0);

		Game.Find<RaceStart>("RaceStart").StartButton();
		string shown = "";
		// The loop runs 155 frames of 0.02 seconds, 3.1 seconds in all. It appends the label text
		// only when it changes, so each step is recorded once. An empty text always passes
		// EndsWith and is never appended.
		for (int frame = 0; frame < 155; frame++) {
			Engine.RunFrame(0.02f);
			string text = Game.Find<UILabel>("Go321Label").text;
			if (!shown.EndsWith(text)) shown += text;
		}
		Assert.Equal("321GO", shown);
		// When GO appears, no car has its controller on or gravity enabled. Only 0.2 seconds later
		// are all of them released and the cameras swapped.
		Assert.DoesNotContain(Cars, car => Game.Find<RCCCarControllerV2>(car).enabled || Game.Find<Rigidbody>(car).useGravity);
		Game.Run(0.2f);
		Assert.All(Cars, car => Assert.True(Game.Find<RCCCarControllerV2>(car).enabled && Game.Find<Rigidbody>(car).useGravity));
		Assert.Equal(0, Game.Find<UILabel>("Go321Label").alpha);
		Assert.True(Game.Object("MainCamera").activeInHierarchy);
		Assert.False(Game.Object("StartCamera").activeInHierarchy);
	}

	[Fact]
	public void LapsCountOnlyAfterALapOfCheckpoints() {
		Game.Reset();
		Game.Race(1);
		// The first crossing starts lap 1. A second crossing without any checkpoints does not
		// advance the count.
		Game.Enter("StartLine", "PlayerCar1");
		Assert.Equal("1/3", Game.Find<UILabel>("LapCounter").text);
		Assert.Equal("1st LAP", Game.Find<UILabel>("LapReminder").text);
		Assert.True(Game.Find<UILabel>("LapReminder").enabled);
		Game.Enter("StartLine", "PlayerCar1");
		Assert.Equal("1/3", Game.Find<UILabel>("LapCounter").text);

		PassAllCheckpoints("PlayerCar1");
		// After a full set of checkpoints, the crossing moves the counter to 2/3. One frame later,
		// the lap time is stored as BestTime and shown on both timer labels with three decimals.
		Game.Enter("StartLine", "PlayerCar1");
		Assert.Equal("2/3", Game.Find<UILabel>("LapCounter").text);
		Engine.RunFrame(0.02f);
		float lap = PlayerPrefs.GetFloat("BestTime");
		Assert.InRange(lap, 2.8f, 2.9f);
		Assert.Equal(lap.ToString("F3"), Game.Find<UILabel>("LastLapTimerLabel").text);
		Assert.Equal(lap.ToString("F3"), Game.Find<UILabel>("BestTimerLabel").text);

		// The checkpoints passed earlier are enough for these later crossings in this test: the
		// third crossing reaches 3/3 and the fourth marks the race as completed.
		Game.Enter("StartLine", "PlayerCar1");
		Assert.Equal("3/3", Game.Find<UILabel>("LapCounter").text);
		Game.Enter("StartLine", "PlayerCar1");
		Assert.Equal("COMPLETED", Game.Find<UILabel>("LapReminder").text);

		// The dashboard reads the static RPM value each frame and uses it directly as the sprite
		// fill.
		RCCUIDashboardDisplay.rpm = 0.6f;
		Engine.RunFrame(0.02f);
		Assert.Equal(0.6f, Game.Find<UISprite>("RPMSprite").fillAmount);
	}

	[Fact]
	public void PositionsRankCarsByCheckpointsWithThePlayerAheadOnATie() {
		Game.Reset();
		Game.Race(3);
		// Checkpoint counts here: the enemy car has 2, the other enemy has 1, and the player has
		// 1. The player entered Checkpoint1 twice, and the result shows the repeat is not counted.
		// The player ties one enemy at 1 yet ranks second, ahead of that enemy.
		Game.Enter("Checkpoint1", "EnemyCar2");
		Game.Enter("Checkpoint2", "EnemyCar2");
		Game.Enter("Checkpoint1", "EnemyCar4");
		Game.Enter("Checkpoint1", "PlayerCar3");
		Game.Enter("Checkpoint1", "PlayerCar3");
		Assert.Equal("2/6", Game.Find<UILabel>("PlayerPosition").text);
		Assert.Equal("Mazda Tori", Positions.firstposition);
		Assert.Equal("Player Car", Positions.secondposition);
		Assert.Equal("Mazda Thipar", Positions.thirdposition);

		// A speed of 42.3 on the player's controller is shown as 85 on the speed label after one
		// frame.
		Game.Find<RCCCarControllerV2>("PlayerCar3").speed = 42.3f;
		Engine.RunFrame(0.02f);
		Assert.Equal("85", Game.Find<UILabel>("SpeedLabel").text);
	}

	[Theory]
	[InlineData(1, "+ 10,000 CASH", 10000)]
	[InlineData(2, "+ 5,000 CASH", 5000)]
	[InlineData(3, "+ 2,000 CASH", 2000)]
	[InlineData(4, "YOU LOST", 0)]
	public void ResultsPayThePlaceOnceTwoSecondsAfterTheFinish(int place, string reward, int paid) {
		MainMenu menu = Game.Play();
		menu.SelectButton();
		Game.Run(0.04f);
		// A waypoint count of 500 puts that many enemies ahead of the player, so place 3 has two
		// enemies in front.
		for (int enemy = 1; enemy < place; enemy++) Game.Find<PlayerPositionWayPoints>("EnemyCar" + enemy).waypointCounter = 500;
		Game.Enter("StartLine", "PlayerCar1");
		PassAllCheckpoints("PlayerCar1");
		// The first crossing started lap 1, so these three crossings run laps 2 and 3 and then
		// finish.
		for (int crossing = 0; crossing < 3; crossing++) Game.Enter("StartLine", "PlayerCar1");
		// Nothing is paid or shown at 1.9 seconds after the finish. By 3.4 seconds the reward is
		// paid once, added to the 6000 starting cash, and the game is frozen with exactly one ad
		// shown.
		Game.Run(1.9f);
		Assert.Equal("", Game.Find<UILabel>("Reward").text);
		Assert.Equal(0, Game.Find<UIPanel>("CompletedPanel").alpha);

		Game.Run(1.5f);
		Assert.Equal(reward, Game.Find<UILabel>("Reward").text);
		Assert.Equal(6000 + paid, PlayerPrefs.GetInt("CASH"));
		// The three result labels repeat the names held in Positions.
		Assert.Equal(new[] { Positions.firstposition, Positions.secondposition, Positions.thirdposition }, new[] { "First", "Second", "Third" }.Select(name => Game.Find<UILabel>(name).text));
		Assert.Equal(1, Game.Find<UIPanel>("CompletedPanel").alpha);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Game.Printed("Unity Ads shows zone"));
	}

	[Fact]
	public void GameOverShowsItsPanelFreezesAndPlaysOneVideoAd() {
		MainMenu menu = Game.Play();
		menu.SelectButton();
		Game.Run(0.04f);
		// Raising the static flag directly stands for losing. Like the results, the panel waits
		// roughly two seconds, then freezes the game, hides the controls and shows one video ad.
		LapCheckPoint.gameover = true;
		Game.Run(1.9f);
		Assert.Equal(0, Game.Find<UIPanel>("GameOverPanel").alpha);
		Game.Run(2);
		Assert.Equal(1, Game.Find<UIPanel>("GameOverPanel").alpha);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Object("ControlsPanel").activeInHierarchy);
		Assert.Equal(1, Game.Printed("Heyzap shows video ad default"));
	}

	[Theory]
	[InlineData("SelectTiltControls", true, false)]
	[InlineData("SelectSteeringControls", false, true)]
	[InlineData("SelectButtonControls", false, false)]
	public void ControlsChooserFreezesAndEachChoiceSetsTheSteeringFlags(string choice, bool tilt, bool wheel) {
		Game.Reset();
		General general = Game.Race(1);
		general.controlsselectionbutton();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Game.Find<UIPanel>("ControlsSelectionPanel").alpha);
		Assert.False(Game.Object("MapCamera").activeInHierarchy);

		// The choice method is called by name through reflection, so every InlineData row must
		// match a public method on General.
		typeof(General).GetMethod(choice).Invoke(general, null);
		// Tilt and wheel are separate flags, and button controls clear both.
		Assert.Equal(tilt, General.useAccelerometerForSteer);
		Assert.Equal(wheel, General.steeringWheelControl);
		Assert.Equal(0, Game.Find<UIPanel>("ControlsSelectionPanel").alpha);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Object("MapCamera").activeInHierarchy);
	}

	[Fact]
	public void PauseShowsAnAdAndFreezesAndResumeUndoesIt() {
		MainMenu menu = Game.Play();
		menu.SelectButton();
		// Eleven seconds is enough for the start panel to appear. The four seconds after pressing
		// start cover the countdown, so the pause happens mid-race.
		Game.Run(11);
		Game.Find<RaceStart>("RaceStart").StartButton();
		Game.Run(4);
		General general = Game.Find<General>("General");
		general.PauseGame();
		Game.Run(1.1f);
		// Pausing shows one ad, freezes time, and hides the controls and map camera. Resuming
		// restores all of them.
		Assert.Equal(1, Game.Printed("Unity Ads shows zone defaultZone"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Game.Find<UIPanel>("PauseGamePanel").alpha);
		Assert.False(Game.Object("ControlsPanel").activeInHierarchy);
		Assert.False(Game.Object("MapCamera").activeInHierarchy);

		general.ResumeGame();
		Game.Run(1.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Game.Find<UIPanel>("PauseGamePanel").alpha);
		Assert.True(Game.Object("ControlsPanel").activeInHierarchy);
		Assert.True(Game.Object("MapCamera").activeInHierarchy);
	}

	[Fact]
	public void EscapeAndQuitGameAskBeforeQuittingAndStayFrozen() {
		Game.Reset();
		General general = Game.Race(1);
		Engine.PressKey(KeyCode.Escape);
		Game.Run(1.1f);
		Assert.Equal(1, Game.Find<UIPanel>("QuitGamePanel").alpha);
		// While the quit prompt is up, time is frozen. "No" restores it, and the QuitGame button
		// opens the same prompt as Escape.
		Assert.Equal(0, Time.timeScale);
		general.QuitGameNoButton();
		Game.Run(1.1f);
		Assert.Equal(0, Game.Find<UIPanel>("QuitGamePanel").alpha);
		Assert.Equal(1, Time.timeScale);

		general.QuitGame();
		Game.Run(1.1f);
		Assert.Equal(1, Game.Find<UIPanel>("QuitGamePanel").alpha);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Engine.quit);
		general.QuitGameYesButton();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MainMenuButtonLoadsTheLoadingSceneAndReplayReloadsTheRace() {
		Game.Reset();
		General general = Game.Race(1);
		// One frame after Replay, the race level is loaded again with a new General. The main menu
		// button goes back to level 0, the loading scene, not level 1.
		general.ReplayButton();
		Engine.RunFrame(0.02f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(general, Game.Find<General>("General"));

		Game.Find<General>("General").MainMenuButton();
		Engine.RunFrame(0.02f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ToggleCameraSwapsTheMainCameraForTheCarCameras() {
		Game.Reset();
		General general = Game.Race(1);
		Game.Find<RaceStart>("RaceStart").StartButton();
		// Each toggle switches between the single main camera and all six car cameras.
		general.ToggleCamera();
		Assert.False(Game.Object("MainCamera").activeInHierarchy);
		Assert.All(Enumerable.Range(1, 6), i => Assert.True(Game.Object("CarCamera" + i).activeInHierarchy));
		general.ToggleCamera();
		Assert.True(Game.Object("MainCamera").activeInHierarchy);
		Assert.All(Enumerable.Range(1, 6), i => Assert.False(Game.Object("CarCamera" + i).activeInHierarchy));
	}

	[Fact]
	public void DriftSlowsTimeOnlyWhileTheWheelSlipsAndNotWhilePaused() {
		Game.Reset();
		General general = Game.Race(2);
		RCCCarControllerV2 controller = Game.Find<RCCCarControllerV2>("PlayerCar2");
		// A slip of -0.5 counts as a drift while 0.3 does not, so the sign does not decide it. The
		// drift sets time to 0.3 and turns on the drift sound and blur. It also lowers the engine
		// sound limits from 0.3 and 0.75 to 0.2 and 0.4.
		Drift("PlayerCar2", -0.5f);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Game.Find<AudioSource>("PlayerCar2").isPlaying);
		Assert.True(Game.Find<CameraFilterPack_Blur_Radial>("MainCamera").enabled);
		Assert.Equal(0.2f, controller.maxEngineSoundVolume);
		Assert.Equal(0.4f, controller.minEngineSoundPitch);

		Drift("PlayerCar2", 0.3f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Find<AudioSource>("PlayerCar2").isPlaying);
		Assert.False(Game.Find<CameraFilterPack_Blur_Radial>("MainCamera").enabled);
		Assert.Equal(0.3f, controller.maxEngineSoundVolume);
		Assert.Equal(0.75f, controller.minEngineSoundPitch);

		// While paused, even a 0.5 slip leaves time frozen at 0.
		general.PauseGame();
		Drift("PlayerCar2", 0.5f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DriftWorksAgainAfterAReplayFromPause() {
		Game.Reset();
		General general = Game.Race(1);
		general.PauseGame();
		// Replaying from the pause menu must not carry the paused state into the reloaded race, or
		// the drift below would leave time at 0.
		general.ReplayButton();
		Game.Run(0.1f);
		Drift("PlayerCar1", 0.5f);
		Assert.Equal(0.3f, Time.timeScale);
	}

	[Fact]
	public void ToggleObjectShowsOnlyWhileSomethingIsInside() {
		Game.Reset();
		Game.Race(1);
		Assert.False(Game.Find<Renderer>("ToggleObject").enabled);
		Game.Enter("ToggleObject", "EnemyCar1");
		Assert.True(Game.Find<Renderer>("ToggleObject").enabled);
		// The exit is sent straight to the object as a message, and it hides the renderer again.
		Game.Object("ToggleObject").SendMessage("OnTriggerExit", Game.Find<Collider>("EnemyCar1"));
		Assert.False(Game.Find<Renderer>("ToggleObject").enabled);
	}

	[Fact]
	public void WheelTakesItsReferenceRotation() {
		Game.Reset();
		Game.Race(1);
		// This quaternion has unit length (0.36 + 0.64 = 1), so it is copied to the wheel one
		// frame later with its components unchanged.
		Game.Object("WheelReference").transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		Engine.RunFrame(0.02f);
		Assert.Equal(0.6f, Game.Object("Wheel").transform.rotation.y);
		Assert.Equal(0.8f, Game.Object("Wheel").transform.rotation.w);
	}
}
