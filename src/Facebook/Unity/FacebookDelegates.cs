/*
 * Callback signatures: a typed-result callback, a visibility-flag callback and a parameterless
 * one.
 */
namespace Facebook.Unity {

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void InitDelegate();
}
