// Starts the game through the host for each test, with fresh saved progress and the game's static
// state as at load, and reads what the host prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
	static Dictionary<FieldInfo, object> initial;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected readonly string prefs = Path.GetTempFileName();

	protected HostTest()
	{
		ResetStatics();
		typeof(GoogleAnalyticsClient).GetField("mLastScreen", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GoogleAnalytics.Client, null);
		Console.SetOut(output);
		Host.Start(prefs);
	}

	/// <summary>The game's statics (Global, events, instances) back to their values at load.</summary>
	static void ResetStatics()
	{
		bool first = initial == null;
		if (first)
			initial = new Dictionary<FieldInfo, object>();
		foreach (Type type in typeof(GameManager).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral)
					continue;
				if (f.IsInitOnly)
				{
					if (f.GetValue(null) is IList)
						((IList)f.GetValue(null)).Clear();
				}
				else if (first)
					initial[f] = f.GetValue(null);
				else
					f.SetValue(null, initial[f]);
			}
		}
	}

	/// <summary>Runs host commands and gives back what was printed meanwhile.</summary>
	protected string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Host.Execute(command);
		return output.ToString().Substring(start);
	}

	protected static string Screen { get { return Host.Show(); } }

	/// <summary>Declines the tutorial, then plays a single-player mode from the level select.</summary>
	protected string StartMatch(string mode)
	{
		return Run("click MainParent OnPlayTutorial No", "click MainParent OnSinglePlayerSelect", "click MainParent OnLevelSelect " + mode,
			"click MainParent OnStorePlay", "wait 1", "click MainParent OnInGameAchievementClose", "wait 4");
	}

	/// <summary>A perfect swipe, what the ball meets, and the wait for the next ball.</summary>
	protected string Shot(params string[] contacts)
	{
		string printed = Run("swipe panelTouch 640 100 640 244", "wait 0.5");
		foreach (string contact in contacts)
			printed += Run("contact " + contact);
		return printed + Run("wait 2");
	}

	/// <summary>From the home screen to a network match against the computer, in the room of that type.</summary>
	protected string StartNetworkMatch(string roomType)
	{
		return Run("click MainParent OnPlayTutorial No", "click MainParent OnConnect", "wait 0.1", "click Join" + roomType, "wait 21");
	}

	protected static GameManager Game { get { return Global.GAME_MANAGER; } }

	protected void NoScriptErrors()
	{
		Assert.Empty(Engine.exceptions);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
