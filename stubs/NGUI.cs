// Stand-in for the NGUI UI kit: a small working replacement with only the members that the game's
// scripts call. Widgets hold what the scripts set; tweens play on unscaled frame time, so panels
// still fade while the game is frozen.
using System;
using AnimationOrTween;
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : MonoBehaviour {
	public string text = "";
	public float alpha = 1;
}

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
}

/// <summary>
/// Plays from tweenFactor 0 (from) toward 1 (to) or back, over duration seconds, then stops.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	public float tweenFactor;
	Direction direction = Direction.Toggle;

	public void PlayForward() {
		direction = Direction.Forward;
	}

	public void PlayReverse() {
		direction = Direction.Reverse;
	}

	protected void Update() {
		if (direction == Direction.Toggle) return;
		tweenFactor = Math.Clamp(tweenFactor + (int)direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		Apply(tweenFactor);
		if (tweenFactor == 0 || tweenFactor == 1) direction = Direction.Toggle;
	}

	protected abstract void Apply(float factor);
}

/// <summary>
/// Sets the alpha of the UIPanel or UILabel on its object.
/// </summary>
public class TweenAlpha : UITweener {
	public float from;
	public float to = 1;

	protected override void Apply(float factor) {
		float alpha = from + (to - from) * factor;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = alpha;
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.alpha = alpha;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float factor) {
		transform.position = Vector3.Lerp(from, to, factor);
	}
}
