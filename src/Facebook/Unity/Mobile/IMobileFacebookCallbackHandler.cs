/*
 * Adds three mobile completion callbacks to the handler, each taking a message string.
 */
namespace Facebook.Unity.Mobile {

	internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler {
		void OnAppInviteComplete(string message);
		void OnFetchDeferredAppLinkComplete(string message);
		void OnRefreshCurrentAccessTokenComplete(string message);
	}
}
