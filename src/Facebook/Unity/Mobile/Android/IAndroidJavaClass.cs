/*
 * Calls static Java methods by name, with a typed return value or with arguments.
 */
namespace Facebook.Unity.Mobile.Android {

	internal interface IAndroidJavaClass {
		T CallStatic<T>(string methodName);
		void CallStatic(string methodName, params object[] args);
	}
}
