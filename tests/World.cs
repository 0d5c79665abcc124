using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test: no objects, a new save folder, no web folder, strict mode.
/// </summary>
public static class World
{
	public static string Fresh(string web = null)
	{
		EngineLoop.Reset();
		EngineLoop.Strict = true;
		string save = Path.Combine(Path.GetTempPath(), "tts-test-" + Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = save;
		Application.webDir = web;
		return save;
	}

	public static string Data(string file)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file));
	}
}
