using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the example host, with the game's statics back at their
/// first values, and reads what it printed.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		ResetStatics(typeof(ClassFlags).Assembly);
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>Everything printed since the last call.</summary>
	protected string Printed()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	protected static void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	/// <summary>Starts the game and waits until the menu is up.</summary>
	protected void ToMenu()
	{
		Run("frames 150");
		Assert.Equal("Menu", Scene);
	}

	protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

	protected static int Coins { get { return PlayerPrefs.GetInt(ClassCoins.SAVE_COINS); } }

	/// <summary>From the menu or the selector: opens level n in the selector and plays it.</summary>
	protected static void PlayLevel(int n)
	{
		PlayerPrefs.SetInt(ClassIconLevel.OpenLevel + n, 1);
		if (Scene == "Menu") Run("click butPlay", "frames 40");
		Run("click level" + n, "frames 60");
		Assert.Equal("Level" + n, Scene);
	}

	protected void ToLevel(int n)
	{
		ToMenu();
		PlayLevel(n);
		Run("frames 40");
	}

	protected static Egg[] Eggs()
	{
		return Egg.ArrEggsObjClass.Cast<Egg>().ToArray();
	}

	protected static void Tap(Vector3 p)
	{
		Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
	}

	/// <summary>Chooses the disaster's icon and presses the field at the point.</summary>
	protected static ClassBaseIconDisaster Launch(string icon, float x, float y)
	{
		GameObject go = Find(icon);
		Tap(go.transform.position);
		Tap(new Vector3(x, y));
		return go.GetComponent<ClassBaseIconDisaster>();
	}

	/// <summary>Breaks every egg: the level is won and the complete slider slides in.</summary>
	protected static void Win()
	{
		foreach (Egg egg in Eggs()) egg.destoyFromOtherObject();
		Run("frames 250");
		Assert.True(Find<ClassSliderCompleteLevel>().isStopedInCenterWas);
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.Objects.Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
	}

	protected static void NoErrors()
	{
		Assert.Empty(Engine.Errors);
	}

	private static System.Collections.Generic.List<Tuple<FieldInfo, object>> firstValues;

	/// <summary>
	/// Puts every static field of the game back to the value its class started with; a collection it
	/// started with is emptied.
	/// </summary>
	private static void ResetStatics(Assembly game)
	{
		if (firstValues == null)
		{
			firstValues = new System.Collections.Generic.List<Tuple<FieldInfo, object>>();
			foreach (Type t in game.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly) firstValues.Add(Tuple.Create(f, f.GetValue(null)));
				}
			}
		}
		foreach (var first in firstValues)
		{
			if (first.Item2 is System.Collections.IList list && !list.IsFixedSize) list.Clear();
			if (first.Item2 is System.Collections.IDictionary map) map.Clear();
			first.Item1.SetValue(null, first.Item2);
		}
	}
}
