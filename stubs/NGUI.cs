// Stand-in for NGUI (outside code): a plain stand-in with only the members the game's scripts call,
// plus what the host needs to build its screens, with working behaviour (values, messages, tweens
// that really move over time). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Something drawn on the UI: only its colour is kept.</summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

/// <summary>The host marks each screen panel with one.</summary>
public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIButton : MonoBehaviour
{
}

/// <summary>
/// Holds a value from 0 to 1. Its change message goes to eventReceiver once in Start (forced), then
/// on every change of value; setting the same value again sends nothing. Before Start a new value is
/// only kept: Start reports it.
/// </summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	float mValue = 1f;
	[System.NonSerialized] bool mStarted;

	public float sliderValue
	{
		get { return mValue; }
		set { Set(value, false); }
	}

	void Start()
	{
		mStarted = true;
		Set(mValue, true);
	}

	void Set(float value, bool force)
	{
		float v = Mathf.Clamp01(value);
		if (v == mValue && !force)
			return;
		mValue = v;
		if (mStarted && eventReceiver != null)
			eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>Lays its active children out in a row along x, one cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
	public bool sorted;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	void LateUpdate()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf)
				list.Add(child);
		}
		if (sorted)
			list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
	}
}

/// <summary>
/// Base of the tweens: runs a factor from 0 to 1 (or back) over duration seconds, eases it and hands
/// it to OnUpdate, then disables itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	public Method method = Method.Linear;
	public float duration = 1f;

	float mFactor;
	bool mForward = true;

	public void Play(bool forward)
	{
		mForward = forward;
		mFactor = forward ? 0f : 1f;
		enabled = true;
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		bool finished = mForward ? mFactor >= 1f : mFactor <= 0f;
		mFactor = Mathf.Clamp01(mFactor);
		Sample(mFactor, finished);
		if (finished)
			enabled = false;
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Ease(Mathf.Clamp01(factor)), isFinished);
	}

	float Ease(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - t));
			case Method.EaseOut: return Mathf.Sin(0.5f * Mathf.PI * t);
			case Method.EaseInOut: return t - Mathf.Sin(2f * Mathf.PI * t) / (2f * Mathf.PI);
			case Method.BounceIn: return 1f - Bounce(1f - t);
			case Method.BounceOut: return Bounce(t);
			default: return t;
		}
	}

	// The usual bounce-out curve: 0 at 0, 1 at 1, with three shrinking bounces on the way.
	static float Bounce(float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// Gets or adds T on go and starts it forward from the beginning; with no duration the end value
	/// is applied at once and the tween stays disabled.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = GetOrAdd<T>(go);
		UITweener tween = comp;
		tween.duration = duration;
		tween.mFactor = 0f;
		tween.mForward = true;
		tween.enabled = true;
		if (duration <= 0f)
		{
			tween.mFactor = 1f;
			tween.Sample(1f, true);
			tween.enabled = false;
		}
		return comp;
	}

	/// <summary>For the tweens' own Begin: they set from/to before Begin&lt;T&gt; starts them.</summary>
	protected static T GetOrAdd<T>(GameObject go) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = GetOrAdd<TweenPosition>(go);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return Begin<TweenPosition>(go, duration);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = GetOrAdd<TweenScale>(go);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return Begin<TweenScale>(go, duration);
	}
}

/// <summary>from and to are Euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = GetOrAdd<TweenRotation>(go);
		comp.from = go.transform.localRotation.eulerAngles;
		comp.to = rot.eulerAngles;
		return Begin<TweenRotation>(go, duration);
	}
}

/// <summary>Tweens the colour of the object's UIWidget, or without one a colour kept here.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color mColor = Color.white;

	public Color color
	{
		get
		{
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.color : mColor;
		}
		set
		{
			UIWidget widget = GetComponent<UIWidget>();
			if (widget != null)
				widget.color = value;
			else
				mColor = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		color = Color.Lerp(from, to, factor);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = GetOrAdd<TweenColor>(go);
		comp.from = comp.color;
		comp.to = color;
		return Begin<TweenColor>(go, duration);
	}
}

/// <summary>
/// Tweens the alpha of the object's UIPanel, else of its UIWidget, else an alpha kept here.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	public float alpha
	{
		get
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel != null)
				return panel.alpha;
			UIWidget widget = GetComponent<UIWidget>();
			return widget != null ? widget.alpha : mAlpha;
		}
		set
		{
			UIPanel panel = GetComponent<UIPanel>();
			UIWidget widget = GetComponent<UIWidget>();
			if (panel != null)
				panel.alpha = value;
			else if (widget != null)
				widget.alpha = value;
			else
				mAlpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = GetOrAdd<TweenAlpha>(go);
		comp.from = comp.alpha;
		comp.to = alpha;
		return Begin<TweenAlpha>(go, duration);
	}
}

public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay,
	IgnoreDisabledState,
}

public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>Plays every tween on its target (and the target's children) in one direction.</summary>
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	// Kept for the host's set-up; every tween on the target plays, whatever its group.
	public int tweenGroup;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

	// What one Play waits for: not copied with the object.
	[System.NonSerialized] UITweener[] mWaitingFor;
	[System.NonSerialized] GameObject mDisableTarget;

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay)
				return;
			go.SetActive(true);
		}
		UITweener[] tweens = go.GetComponentsInChildren<UITweener>();
		foreach (UITweener tween in tweens)
			tween.Play(forward);
		if ((int)disableWhenFinished == (forward ? 1 : -1))
		{
			mWaitingFor = tweens;
			mDisableTarget = go;
		}
		else
		{
			mWaitingFor = null;
			mDisableTarget = null;
		}
	}

	void Update()
	{
		if (mWaitingFor == null)
			return;
		foreach (UITweener tween in mWaitingFor)
			if (tween != null && tween.enabled)
				return;
		GameObject go = mDisableTarget;
		mWaitingFor = null;
		mDisableTarget = null;
		if (go != null)
			go.SetActive(false);
	}
}

/// <summary>Springs the object's local position towards target, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
		Vector3 d = target - pos;
		if (d.x * d.x + d.y * d.y + d.z * d.z < 0.01f * 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
		else
			transform.localPosition = pos;
	}
}
