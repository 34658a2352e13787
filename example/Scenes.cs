/*
 * Builds each scene from scratch whenever Engine.LoadScene calls its builder, after the previous
 * scene's objects are dropped, so every load gives fresh objects and scripts. Each new GameObject
 * joins Engine.objects, and each script joins the engine's behaviour list, both in creation order,
 * which is the order scripts start and update in each frame. A script added to an active object
 * gets its Awake inside AddComponent, before the builder fills its fields. Its Start waits for the
 * first frame, when every field set here is in place. Scripts on inactive objects wake only when
 * the object is later set active.
 */
using UnityEngine;

/// <summary>
/// Builds the game's three scenes in code, as their scene files would: the objects, the scripts on
/// them and the scripts' public fields. Objects that a command names have no spaces in their names.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The indices are the numbers Application.LoadLevel takes: 0 is loading, 1 is the menu and 2
	/// is the race. Registering an index again replaces its builder.
	/// </summary>
	public static void Register() {
		Engine.RegisterScene(0, BuildLoading);
		Engine.RegisterScene(1, BuildMenu);
		Engine.RegisterScene(2, BuildRace);
	}

	public static void BuildLoading() {
		Add<Loading>("Loading");
	}

	public static void BuildMenu() {
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.mainmenupanel = Panel("MainMenuPanel", true);
		menu.selectcarpanel = Panel("SelectCarPanel", false);
		menu.quitgamepanel = Panel("QuitGamePanel", false);
		menu.detailsSprite = Add<UISprite>("DetailsSprite");
		// The tween moves DetailsSprite from the origin, its default from, up to height 200 as its
		// factor goes from 0 to 1.
		menu.detailsSprite.gameObject.AddComponent<TweenPosition>().to = new Vector3(0, 200, 0);
		menu.nextCarSprite = Add<UISprite>("NextCarSprite");
		menu.previousCarSprite = Add<UISprite>("PreviousCarSprite");
		menu.speedSprite = Add<UISprite>("SpeedSprite");
		menu.accelerationSprite = Add<UISprite>("AccelerationSprite");
		menu.handlingSprite = Add<UISprite>("HandlingSprite");
		menu.brakesSprite = Add<UISprite>("BrakesSprite");
		menu.lockedLabel = Label("LockedLabel", "LOCKED");
		menu.carNameLabel = Label("CarNameLabel", "");
		menu.unlockCarLabel = Label("UnlockCarLabel", "");
		menu.costLabel = Label("CostLabel", "");
		menu.cashlabel = Label("CashLabel", "");
		menu.cashlabel2 = Label("CashLabel2", "");
		menu.notenoughcashlabel = Label("NotEnoughCashLabel", "NOT ENOUGH CASH");
		// The host's Show skips a disabled label, so this message stays hidden until a script
		// enables it.
		menu.notenoughcashlabel.enabled = false;
		menu.cost2000label = Label("Cost2000Label", "+2000");
		menu.viewADLabel = Label("ViewADLabel", "WATCH AN AD FOR 2000 CASH");
		menu.usernamelabel = Label("UsernameLabel", "");
		// The host prints only active objects whose names end in Camera, so the menu opens with
		// PoliceCarCamera alone.
		menu.policeCarCamera = Object("PoliceCarCamera", true);
		menu.selectionCamera = Object("SelectionCamera", false);
		Transform[] points = new Transform[6];
		for (int i = 0; i < 6; i++) {
			points[i] = Object("Car" + (i + 1) + "Point", true).transform;
			// The points are spaced 10 apart along x, from Car1Point at 0 to Car6Point at 50.
			points[i].position = new Vector3(10 * i, 2, -5);
		}
		Fill(menu, "car{0}point", points);
		Add<AdmobInterstitial>("AdmobInterstitial");
	}

	public static void BuildRace() {
		GameObject mainCamera = Object("MainCamera", false);
		mainCamera.AddComponent<CameraFilterPack_Blur_Radial>().enabled = false;
		GameObject[] players = new GameObject[6];
		GameObject[] enemies = new GameObject[5];
		GameObject[] carCameras = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Player cars start inactive, so their scripts stay asleep until one car is activated.
			players[i] = Car("PlayerCar" + (i + 1), "MyCar", false);
			SlowMotion slowMotion = players[i].AddComponent<SlowMotion>();
			slowMotion.wheelcollider12 = players[i].AddComponent<WheelCollider>();
			slowMotion.clip = players[i].AddComponent<AudioSource>();
			slowMotion.maincamera = mainCamera;
			slowMotion.car = players[i];
			carCameras[i] = Object("CarCamera" + (i + 1), false);
		}
		// Enemy cars are active from the start, and each has its own tag, EnemyCars1 to
		// EnemyCars5, while every player car shares MyCar.
		for (int i = 0; i < 5; i++) enemies[i] = Car("EnemyCar" + (i + 1), "EnemyCars" + (i + 1), true);
		GameObject mapCamera = Object("MapCamera", false);
		GameObject controlsPanel = Object("ControlsPanel", false);
		controlsPanel.AddComponent<UIPanel>();

		// General's Start comes before Positions' Start: Positions takes the car that General activated.
		General general = Add<General>("General");
		Fill(general, "playerCar{0}", players);
		Fill(general, "enemyCar{0}", enemies);
		Fill(general, "carcamera{0}", carCameras);
		general.controlsPanel = controlsPanel;
		general.gameoverPanel = Panel("GameOverPanel", false);
		general.completedPanel = Panel("CompletedPanel", false);
		general.quitgamePanel = Panel("QuitGamePanel", false);
		general.pauseGamePanel = Panel("PauseGamePanel", false);
		general.controlsselectionpanel = Panel("ControlsSelectionPanel", false);
		general.restartconfirmationpanel = Panel("RestartConfirmationPanel", false);
		general.notenoughcashpanel = Panel("NotEnoughCashPanel", false);
		general.maincamera = mainCamera;
		general.mapcamera = mapCamera;
		general.first = Label("First", "");
		general.second = Label("Second", "");
		general.third = Label("Third", "");
		general.reward = Label("Reward", "");

		RaceStart raceStart = Add<RaceStart>("RaceStart");
		Fill(raceStart, "playercar{0}", players);
		Fill(raceStart, "enemycar{0}", enemies);
		raceStart.mapcamera = mapCamera;
		raceStart.controlspanel = controlsPanel;
		raceStart.dashboardpanel = Object("DashboardPanel", false);
		raceStart.dashboardpanel.AddComponent<UIPanel>();
		raceStart.startpanel = Panel("StartPanel", false);
		raceStart.startcamera = Object("StartCamera", true);
		raceStart.maincamera = mainCamera;
		raceStart.go321 = Add<AudioSource>("Go321Sound");
		raceStart.go321label = Label("Go321Label", "");

		LapCheckPoint lap = Add<LapCheckPoint>("StartLine");
		Fill(lap, "enemycar{0}object", enemies);
		lap.lapCounter = Label("LapCounter", "");
		lap.timerLabel = Label("TimerLabel", "");
		lap.lastlapTimerLabel = Label("LastLapTimerLabel", "");
		lap.bestTimerLabel = Label("BestTimerLabel", "");
		lap.lapreminder = Label("LapReminder", "");
		lap.lapreminder.enabled = false;
		lap.RPMSprite = Add<UISprite>("RPMSprite");

		Positions positions = Add<Positions>("Positions");
		Fill(positions, "car{0}", players);
		Fill(positions, "enemyCar{0}", enemies);
		positions.playerPosition = Label("PlayerPosition", "");
		positions.speedlabel = Label("SpeedLabel", "");

		// A lap counts only after more than 140 checkpoints.
		for (int i = 1; i <= 141; i++) Add<WayPointsCheck>("Checkpoint" + i);

		Add<TyreRotations>("Wheel").reference = Object("WheelReference", true).transform;
		GameObject toggle = Object("ToggleObject", true);
		// The Renderer is added first because the object is active and ToggleObjectTrigger's Awake
		// runs inside AddComponent. That way the Renderer is already on the object when Awake
		// runs.
		toggle.AddComponent<Renderer>();
		toggle.AddComponent<ToggleObjectTrigger>();
	}

	static GameObject Object(string name, bool active) {
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// A panel shown or hidden, with the TweenAlpha that fades it.
	/// </summary>
	static UIPanel Panel(string name, bool shown) {
		UIPanel panel = Add<UIPanel>(name);
		// A hidden panel gets alpha 0, which the host's Show treats as not shown.
		panel.alpha = shown ? 1 : 0;
		// The tween's factor starts equal to the alpha. With the default from 0 and to 1, a hidden
		// panel fades in from 0, and a shown one is already at its end. At duration 1 and 0.02 s
		// frames, a fade takes 50 frames.
		panel.gameObject.AddComponent<TweenAlpha>().tweenFactor = panel.alpha;
		return panel;
	}

	static UILabel Label(string name, string text) {
		UILabel label = Add<UILabel>(name);
		label.text = text;
		return label;
	}

	static GameObject Car(string name, string tag, bool active) {
		GameObject car = Object(name, active);
		car.tag = tag;
		car.AddComponent<Collider>();
		car.AddComponent<Rigidbody>().useGravity = false;
		car.AddComponent<RCCCarControllerV2>().enabled = false;
		car.AddComponent<PlayerPositionWayPoints>();
		return car;
	}

	/// <summary>
	/// Sets a script's numbered fields by name, as a scene file does: format names them from 1 up.
	/// </summary>
	static void Fill(object script, string format, object[] values) {
		// Each formatted name must be a public field of the script's type; with format car{0}point
		// and i 0, the field is car1point. If the field is missing, GetField returns null and
		// SetValue throws.
		for (int i = 0; i < values.Length; i++) script.GetType().GetField(string.Format(format, i + 1)).SetValue(script, values[i]);
	}
}
