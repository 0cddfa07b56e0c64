// Plays Unity's part for the game's scripts: starts the menu scene "Room", then turns typed
// commands into what the player and the physics engine would do, and shows what the screen holds.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>Seconds of a frame, both for the frame loop and for physics (FixedUpdate).</summary>
	public const float Step = 0.02f;

	public const string Usage =
		"commands: click OBJECT [METHOD [BUTTON]] | swipe OBJECT X0 Y0 X1 Y1 | tap OBJECT X Y | slide OBJECT VALUE\n" +
		"          key NAME | contact TAG [opponent] | wait SECONDS | internet on|off | show | quit";

	/// <summary>A fresh start of the game, with its saved progress in prefsPath.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Scenes.Register();
		Engine.LoadLevelNow("Room");
		Engine.Frame(Step);
	}

	/// <summary>Carries out one command line; false once the game has quit.</summary>
	public static bool Execute(string line)
	{
		string[] word = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return true;
		try
		{
			Run(word);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine(e is ArgumentException ? e.Message : Usage);
		}
		return !Engine.quitRequested && word[0] != "quit";
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Run(string[] word)
	{
		switch (word[0])
		{
			case "click":
				Click(Find(word[1]), word.Length > 2 ? word[2] : null, word.Length > 3 ? word[3] : null);
				break;
			case "swipe":
				Swipe(Find(word[1]), new Vector2(Number(word[2]), Number(word[3])), new Vector2(Number(word[4]), Number(word[5])));
				break;
			case "tap":
				Vector2 at = new Vector2(Number(word[2]), Number(word[3]));
				Swipe(Find(word[1]), at, at);
				break;
			case "slide":
				Find(word[1]).GetComponent<UISlider>().sliderValue = Number(word[2]);
				Engine.Frame(Step);
				break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true));
				Engine.Frame(Step);
				break;
			case "contact":
				Contact(word[1], word.Length > 2 && word[2] == "opponent");
				Engine.Frame(Step);
				break;
			case "wait":
				Engine.Run(Number(word[1]), Step);
				break;
			case "internet":
				Application.internetReachability = word[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				Engine.Frame(Step);
				break;
			case "show":
				Console.Write(Show());
				break;
			case "quit":
				break;
			default:
				throw new ArgumentException(Usage);
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>A tap on an NGUI button: its message to the target, with the button as argument.</summary>
	static void Click(GameObject target, string method, string button)
	{
		if (method == null)
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		else if (button == null)
			target.SendMessage(method);
		else
		{
			GameObject sender = GameObject.Find(button);
			bool made = sender == null;
			if (made)
				sender = new GameObject(button);
			target.SendMessage(method, sender);
			if (made)
				Object.Destroy(sender);
		}
		Engine.Frame(Step);
	}

	/// <summary>A touch pressed at from, dragged over a few frames to to, and released.</summary>
	static void Swipe(GameObject target, Vector2 from, Vector2 to)
	{
		Input.SetTouch(from, TouchPhase.Began);
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
		const int steps = 5;
		for (int i = 1; i <= steps && from != to; i++)
		{
			Vector2 last = Input.GetTouch(0).position;
			Input.SetTouch(from + (to - from) * ((float)i / steps), TouchPhase.Moved);
			target.SendMessage("OnDrag", Input.GetTouch(0).position - last, SendMessageOptions.DontRequireReceiver);
			Engine.Frame(Step);
		}
		Input.SetTouch(to, TouchPhase.Ended);
		target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
	}

	/// <summary>
	/// The physics engine's part: the ball last thrown (the player's, or the opponent's) meets a
	/// collider with this tag, as a trigger or as a collision.
	/// </summary>
	static void Contact(string tag, bool opponent)
	{
		BallScript ball = null;
		foreach (Object o in Object.FindObjectsOfType(typeof(BallScript)))
		{
			BallScript b = (BallScript)o;
			if (b.player != null && b.isMyPlayerBall != opponent && !b.rigidbody.isKinematic && (ball == null || b.rigidbody.releaseTime > ball.rigidbody.releaseTime))
				ball = b;
		}
		GameObject other = GameObject.FindWithTag(tag);
		if (ball == null || other == null || other.GetComponent<Collider>() == null)
		{
			Console.WriteLine(ball == null ? "no ball in flight" : "no collider tagged " + tag);
			return;
		}
		Collider collider = other.GetComponent<Collider>();
		if (collider.isTrigger)
			ball.gameObject.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
		else
			ball.gameObject.SendMessage("OnCollisionEnter", new Collision(collider), SendMessageOptions.DontRequireReceiver);
	}

	static UIPanel PanelOf(Transform t)
	{
		for (; t != null; t = t.parent)
			if (t.GetComponent<UIPanel>() != null)
				return t.GetComponent<UIPanel>();
		return null;
	}

	/// <summary>Each active panel with its active labels' text, sprites and sliders, and the GUI texts.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (Object o in Object.FindObjectsOfType(typeof(UIPanel)))
		{
			UIPanel panel = (UIPanel)o;
			screen.Append("[").Append(panel.name).Append("]\n");
			foreach (MonoBehaviour widget in panel.GetComponentsInChildren<MonoBehaviour>())
			{
				string text = widget is UILabel ? ((UILabel)widget).text : widget is UISprite && ((UISprite)widget).spriteName != null ? "(" + ((UISprite)widget).spriteName + ")"
					: widget is UISlider ? ((UISlider)widget).sliderValue.ToString("0.00", CultureInfo.InvariantCulture) : "";
				string name = widget is UISprite ? widget.transform.parent.name + "/" + widget.name : widget.name;
				if (text != "" && PanelOf(widget.transform) == panel)
					screen.Append("  ").Append(name).Append(": ").Append(text.Replace("\n", " | ")).Append("\n");
			}
		}
		foreach (Object o in Object.FindObjectsOfType(typeof(GUIText)))
			screen.Append("[").Append(o.name).Append("] ").Append(((GUIText)o).text).Append("\n");
		return screen.ToString();
	}
}
