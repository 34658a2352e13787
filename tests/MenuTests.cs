/*
 * Drives the menu scene through its button methods and checks what the player sees and keeps:
 * stored cash, the car browser, buying and racing cars, ad rewards, panel fades, quit prompts,
 * links and sharing. Most tests start from Game.Play, which returns the menu's MainMenu. They
 * press buttons by calling its methods directly and advance game time with Game.Run. Then they
 * read labels, sprites, panels, the CASH and CAR2 preferences, and the messages counted by
 * Game.Printed. A press often takes effect only after a few frames, so each check waits first.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Address that both the link test and the sharing test expect to see printed.
	/// </summary>
	const string StorePage = "https://play.google.com/store/apps/details?id=com.example.hill.drive.racing.crazy.truck";

	[Fact]
	public void FirstLoadGrantsStartingCashAndLaterLoadsShowTheSavedBalance() {
		Game.Play();
		Game.Run(0.1f);
		Assert.Equal(6000, PlayerPrefs.GetInt("CASH"));
		Assert.Equal("6000", Game.Find<UILabel>("CashLabel").text);

		// Zeroing the stored cash and reloading scene 1 shows that only the first load grants the
		// 6000; later loads display whatever balance is saved.
		PlayerPrefs.SetInt("CASH", 0);
		Engine.LoadScene(1);
		Game.Run(0.1f);
		Assert.Equal("0", Game.Find<UILabel>("CashLabel").text);
	}

	[Fact]
	public void CarBrowserShowsEachCarAndEasesTheCameraToIt() {
		// The parallel tables below are indexed by car in browsing order. The first car is owned,
		// so it has no price and its cost label is never checked.
		string[] names = { "FORD LASAN", "MAZDA TORI", "FORD GOBI", "MAZDA THIPER", "FORD PIYAZ", "MAZDA LOKI" };
		string[] prices = { null, "20,000", "40,000", "60,000", "80,000", "100,000" };
		// Each row holds the speed, acceleration, handling and brakes bar targets for one car, in
		// the order of the bars array.
		float[,] caps = { { 0.2f, 0.4f, 0.4f, 0.2f }, { 0.3f, 0.6f, 0.6f, 0.4f }, { 0.4f, 0.9f, 0.6f, 0.2f }, { 0.6f, 0.8f, 0.8f, 0.7f }, { 0.8f, 0.6f, 0.8f, 0.6f }, { 0.9f, 0.9f, 0.9f, 0.9f } };
		string[] bars = { "SpeedSprite", "AccelerationSprite", "HandlingSprite", "BrakesSprite" };
		MainMenu menu = Game.Play();
		menu.PlayGameButton();
		for (int car = 0; car < 6; car++) {
			// Previouscar steps forward to the next car in this order, and three seconds are
			// enough for the bars and camera to settle.
			if (car > 0) menu.Previouscar();
			Game.Run(3);
			Assert.Equal(names[car], Game.Find<UILabel>("CarNameLabel").text);
			Assert.Equal(car > 0, Game.Find<UILabel>("LockedLabel").enabled);
			Assert.Equal(car > 0 ? "UNLOCK" : "RACE", Game.Find<UILabel>("UnlockCarLabel").text);
			if (car > 0) Assert.Equal(prices[car], Game.Find<UILabel>("CostLabel").text);
			for (int bar = 0; bar < 4; bar++) {
				float fill = Game.Find<UISprite>(bars[bar]).fillAmount;
				// The window allows the fill to land slightly above its target. For a target of
				// 0.4, any fill from 0.399 to 0.449 passes.
				Assert.InRange(fill, caps[car, bar] - 0.001f, caps[car, bar] + 0.049f);
			}
			// A precision of 0 compares whole numbers after rounding, so the camera must sit
			// within rounding of 10 units per car: 0, 10, 20 and so on up to 50.
			Assert.Equal(10 * car, Game.Object("SelectionCamera").transform.position.x, 0);
			// The arrows hide at the ends of the list: one is off on the first car and the other
			// is off on the last.
			Assert.Equal(car > 0, Game.Find<UISprite>("NextCarSprite").enabled);
			Assert.Equal(car < 5, Game.Find<UISprite>("PreviousCarSprite").enabled);
		}
		// Going back from the last car shows the fifth car's name within one short frame, and
		// re-enables the arrow that was hidden at the end.
		menu.Nextcar();
		Game.Run(0.02f);
		Assert.Equal("FORD PIYAZ", Game.Find<UILabel>("CarNameLabel").text);
		Assert.True(Game.Find<UISprite>("PreviousCarSprite").enabled);
	}

	[Fact]
	public void OwnedCarRaces() {
		MainMenu menu = Game.Play();
		menu.SelectButton();
		Game.Run(0.04f);
		Assert.Equal(2, Application.loadedLevel);
		// The selected car is counted from 1, not from 0.
		Assert.Equal(1, MainMenu.selectedcar);
		Assert.True(Game.Object("PlayerCar1").activeInHierarchy);
		Assert.False(Game.Object("PlayerCar2").activeInHierarchy);
	}

	[Fact]
	public void BuyingALockedCarTakesItsPriceThenTheNextPressRacesIt() {
		Game.Play();
		// The cash is set before the scene reloads so that the menu starts with 25000.
		PlayerPrefs.SetInt("CASH", 25000);
		Engine.LoadScene(1);
		MainMenu menu = Game.Find<MainMenu>("MainMenu");
		menu.Previouscar();
		Game.Run(0.1f);
		menu.SelectButton();
		Game.Run(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		// Buying the second car at 20,000 leaves 25000 - 20000 = 5000, marks CAR2 as owned and
		// keeps the player in the menu.
		Assert.Equal(5000, PlayerPrefs.GetInt("CASH"));
		Assert.Equal(1, PlayerPrefs.GetInt("CAR2"));
		Assert.Equal("5000", Game.Find<UILabel>("CashLabel").text);

		// Once the car is owned, the same button races it, and only that car is active in the
		// race.
		menu.SelectButton();
		Game.Run(0.04f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Game.Object("PlayerCar2").activeInHierarchy);
		Assert.False(Game.Object("PlayerCar1").activeInHierarchy);
	}

	[Fact]
	public void TooLittleCashShowsTheLabelForAboutASecondAndKeepsTheCash() {
		MainMenu menu = Game.Play();
		menu.Previouscar();
		Game.Run(0.1f);
		menu.SelectButton();
		// The warning is checked about 0.8 seconds after the press and is gone by 1.1 seconds. The
		// 6000 starting cash is below the 20,000 price, so nothing is spent or unlocked.
		Game.Run(0.8f);
		Assert.True(Game.Find<UILabel>("NotEnoughCashLabel").enabled);
		Game.Run(0.3f);
		Assert.False(Game.Find<UILabel>("NotEnoughCashLabel").enabled);
		Assert.Equal(6000, PlayerPrefs.GetInt("CASH"));
		Assert.Equal(0, PlayerPrefs.GetInt("CAR2"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ViewADPaysThroughHeyzapThenThroughUnityAds() {
		MainMenu menu = Game.Play();
		Game.Run(0.1f);
		// The hint label stays hidden while an ad is ready.
		Assert.False(Game.Find<UILabel>("ViewADLabel").enabled);
		menu.ViewAD();
		Game.Run(0.1f);
		// The first watched ad pays 2000 (6000 to 8000) through the rewarded-ad network.
		Assert.Equal(8000, PlayerPrefs.GetInt("CASH"));
		Assert.Equal(1, Game.Printed("Heyzap shows rewarded ad default"));

		menu.ViewAD();
		Game.Run(0.1f);
		// The second press pays another 2000. The counts show that this time it came from the
		// other network and not the first one again.
		Assert.Equal(10000, PlayerPrefs.GetInt("CASH"));
		Assert.Equal("10000", Game.Find<UILabel>("CashLabel").text);
		Assert.Equal(1, Game.Printed("Heyzap shows rewarded ad"));
		Assert.Equal(1, Game.Printed("Unity Ads shows zone rewardedVideoZone"));
	}

	[Fact]
	public void ViewADWithNoAdReadyPaysNothing() {
		Game.Reset();
		// Setting FIRSTTIME skips the starting grant, so cash stays at 0. Scene 0 is never loaded,
		// so no ad network is started and no ad is ready.
		PlayerPrefs.SetInt("FIRSTTIME", 1);
		Engine.LoadScene(1);
		Game.Run(0.1f);
		Assert.True(Game.Find<UILabel>("ViewADLabel").enabled);
		Game.Find<MainMenu>("MainMenu").ViewAD();
		Game.Run(0.1f);
		Assert.Equal("0", Game.Find<UILabel>("CashLabel").text);
		Assert.Equal(0, PlayerPrefs.GetInt("CASH"));
	}

	[Fact]
	public void PlayAndBackSwapThePanelsAndCamerasAndDetailsSlide() {
		MainMenu menu = Game.Play();
		menu.PlayGameButton();
		// Panel fades finish within about a second, and the cameras swap along with the panels.
		Game.Run(1.1f);
		Assert.Equal(0, Game.Find<UIPanel>("MainMenuPanel").alpha);
		Assert.Equal(1, Game.Find<UIPanel>("SelectCarPanel").alpha);
		Assert.False(Game.Object("PoliceCarCamera").activeInHierarchy);
		Assert.True(Game.Object("SelectionCamera").activeInHierarchy);

		// Each call flips the details sprite between a raised height of 200 and its resting 0.
		menu.Detailsshow();
		Game.Run(1.1f);
		Assert.Equal(200, Game.Object("DetailsSprite").transform.position.y);
		menu.Detailsshow();
		Game.Run(1.1f);
		Assert.Equal(0, Game.Object("DetailsSprite").transform.position.y);

		menu.BackToMain();
		Game.Run(1.1f);
		Assert.Equal(1, Game.Find<UIPanel>("MainMenuPanel").alpha);
		Assert.Equal(0, Game.Find<UIPanel>("SelectCarPanel").alpha);
		Assert.True(Game.Object("PoliceCarCamera").activeInHierarchy);
		Assert.False(Game.Object("SelectionCamera").activeInHierarchy);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting() {
		MainMenu menu = Game.Play();
		// Escape only opens the prompt. "No" fades it out without quitting, while "Yes" sets the
		// quit flag at once without running any frames.
		Engine.PressKey(KeyCode.Escape);
		Game.Run(1.1f);
		Assert.Equal(1, Game.Find<UIPanel>("QuitGamePanel").alpha);
		menu.QuitGameNoButton();
		Game.Run(1.1f);
		Assert.Equal(0, Game.Find<UIPanel>("QuitGamePanel").alpha);
		Assert.False(Engine.quit);
		menu.QuitGameYesButton();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinksOpenTheirAddresses() {
		MainMenu menu = Game.Play();
		menu.MoreGamesButton();
		menu.RateUsButton();
		// The toy-car link lives on the race scene's General, so that scene is loaded to press it.
		Game.Race(1).ToyCarGameAD();
		// Each of the three buttons opens its own address exactly once.
		Assert.Equal(1, Game.Printed("Browser opens https://play.google.com/store/apps/developer?id=Example+Studio"));
		Assert.Equal(1, Game.Printed("Browser opens " + StorePage));
		Assert.Equal(1, Game.Printed("Browser opens https://play.google.com/store/apps/details?id=com.example.toy.car.simulation.free.apps"));
	}

	[Fact]
	public void ShareOnFBSignsInShowsTheNameAndSharesTheStorePage() {
		MainMenu menu = Game.Play();
		// A user name in the environment stands for a successful login, whose name fills the label
		// before the store page is shared.
		Environment.SetEnvironmentVariable("FACEBOOK_USER", "Alex Driver");
		menu.ShareOnFB();
		Game.Run(0.1f);
		Assert.Equal("Alex Driver", Game.Find<UILabel>("UsernameLabel").text);
		Assert.Equal(1, Game.Printed("Facebook shares " + StorePage));
	}

	[Fact]
	public void ShareOnFBWithTheLoginCancelledSharesNothing() {
		MainMenu menu = Game.Play();
		menu.ShareOnFB();
		Game.Run(0.1f);
		// With the login cancelled, the name label stays empty and nothing is shared.
		Assert.Equal("", Game.Find<UILabel>("UsernameLabel").text);
		Assert.Equal(0, Game.Printed("Facebook shares"));
	}

	[Fact]
	public void AdmobInterstitialShowsOnce() {
		Game.Play();
		Game.Run(2);
		// The interstitial appears exactly once within two seconds of the menu starting.
		Assert.Equal(1, Game.Printed("AdMob shows interstitial ca-app-pub-"));
	}
}
