using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Signs the player in to Facebook where needed, reads the player's name and shares the game's
/// store page. A cancelled or failed sign-in is logged and shares nothing.
/// </summary>
public static class FBHandler {

	public static string username = "";

	// The page that MainMenu.RateUsButton opens.
	const string storePage = "https://play.google.com/store/apps/details?id=com.example.hill.drive.racing.crazy.truck";

	public static void Share () {
		if (!FB.IsInitialized) {
			FB.Init(LogIn);
		} else {
			LogIn();
		}
	}

	static void LogIn () {
		if (FB.IsLoggedIn) {
			ShareStorePage();
		} else {
			FB.LogInWithReadPermissions(new List<string> { "public_profile" }, OnLogIn);
		}
	}

	static void OnLogIn (ILoginResult result) {
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error)) {
			Debug.Log("Facebook login failed: " + (result.Cancelled ? "cancelled" : result.Error));
			return;
		}
		ShareStorePage();
	}

	static void ShareStorePage () {
		FB.API("/me", HttpMethod.GET, OnMe);
		FB.ShareLink(new System.Uri(storePage));
	}

	static void OnMe (IGraphResult result) {
		if (!string.IsNullOrEmpty(result.Error)) {
			Debug.Log("Facebook /me failed: " + result.Error);
			return;
		}
		username = (string)result.ResultDictionary["name"];
	}
}
