using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from scene 0 of the example, with PlayerPrefs in a file of its own and the
/// game's statics cleared, and keeps what the example prints.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly string prefs = Path.Combine(Path.GetTempPath(), "garden-test-" + Guid.NewGuid() + ".json");
	private readonly TextWriter console = Console.Out;
	private readonly CultureInfo culture = CultureInfo.CurrentCulture;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.FilePath = prefs;
		Restart();
	}

	/// <summary>A new start of the program: the same PlayerPrefs, nothing else kept.</summary>
	protected void Restart()
	{
		Host.Reset();
		foreach (Type t in typeof(Pot).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !t.IsGenericTypeDefinition)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Console.SetOut(output);
		Commands.Start();
	}

	/// <summary>No script may have thrown while the test played.</summary>
	public void Dispose()
	{
		Console.SetOut(console);
		CultureInfo.CurrentCulture = culture;
		File.Delete(prefs);
		Assert.DoesNotContain("error:", output.ToString());
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name) { return Commands.Find(name); }

	protected static string Show(string name) { return Commands.Show(name); }

	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

	protected static float Fill(string name) { return Find(name).GetComponent<Image>().fillAmount; }

	protected static string State(string name) { return Find(name).GetComponent<Animator>().currentState; }

	protected static int Count(string name) { return Host.Roots().Count(o => o.name == name); }

	/// <summary>Writes the save that LoadAndSave reads: pots of pot type 0 with these trees.</summary>
	protected static void Save(int level, int exp, params TypeTree[] trees)
	{
		var list = new List<DataTree>();
		for (int i = 0; i < trees.Length; i++) list.Add(new DataTree(i, 0, 0, 1, trees[i]));
		PlayerPrefs.SetString("dataGame", JsonMapper.ToJson(new DataGame(list, DateTime.Now, level, exp)));
	}

	/// <summary>Gives one seed of the kind, then taps the pot and the seed in its popup.</summary>
	protected void Plant(TypeTree kind, string pot = "Pot(Clone)")
	{
		PlayerPrefs.SetInt("Seeds" + (int)kind, PlayerPrefs.GetInt("Seeds" + (int)kind) + 1);
		Run("tap " + pot, "tap Demo" + kind + "(Clone)", "wait 0.5");
	}

	protected void DogHouse()
	{
		Run("wait 3.5", "click Canvas DogHouse", "wait 1");
	}
}
