// Stand-in for the Facebook SDK (Facebook.Unity): a plain sign-in and share service with no
// network. It signs in the account named by the environment variable FACEBOOK_USER (unset, the
// login is cancelled), answers '/me' with that name and prints each shared link on stdout.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {

	public interface IFacebookCallbackHandler {
	}

	public class AccessToken {
		public string UserId { get; private set; }

		internal AccessToken(string userId) {
			UserId = userId;
		}
	}

	class Result : IResult {
		public string Error { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
	}

	class LoginResult : Result, ILoginResult {
		public AccessToken AccessToken { get; set; }
	}

	class GraphResult : Result, IGraphResult {
		public IList<object> ResultList { get; set; }
		public Texture2D Texture { get; set; }
	}

	class ShareResult : Result, IShareResult {
		public string PostId { get; set; }
	}

	public static class FB {
		static AccessToken token;
		static int posts;

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn {
			get { return token != null; }
		}

		public static void Init(InitDelegate onInitComplete) {
			IsInitialized = true;
			onInitComplete();
		}

		/// <summary>
		/// Permissions are ignored and the callback runs before this call returns, unlike the
		/// Facebook SDK, which asks the player in a login dialog and answers later.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			LoginResult result = new LoginResult();
			string user = Environment.GetEnvironmentVariable("FACEBOOK_USER");
			if (!IsInitialized) result.Error = "FB.Init has not been called";
			else if (string.IsNullOrEmpty(user)) result.Cancelled = true;
			else token = result.AccessToken = new AccessToken(user);
			callback(result);
		}

		/// <summary>
		/// Only '/me' is answered here.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
			GraphResult result = new GraphResult();
			if (token == null) result.Error = "Not logged in";
			else if (query != "/me") result.Error = "Unknown path " + query;
			else result.ResultDictionary = new Dictionary<string, object> { { "name", token.UserId } };
			callback(result);
		}

		public static void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback = null) {
			ShareResult result = new ShareResult();
			if (token == null) {
				result.Error = "Not logged in";
			} else {
				Console.WriteLine("Facebook shares " + contentURL);
				result.PostId = token.UserId + "_" + ++posts;
			}
			if (callback != null) callback(result);
		}
	}
}
