using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.FilePath = prefs;
		Host.Reset();
		foreach (Type t in typeof(Pot).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !t.IsGenericTypeDefinition)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Console.SetOut(output);
		Commands.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name) { return Commands.Find(name); }

	protected static string Show(string name) { return Commands.Show(name); }
}
