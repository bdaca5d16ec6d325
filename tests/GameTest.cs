using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots Game as the example does, with its archives in a fresh temp folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const string MainMenu = "Canvas/UIMainMenuPanel/";
	protected const string Options = "Canvas/UIOptionsPanel/";

	private readonly string _saveDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	protected GameTest()
	{
		Application.persistentDataPath = _saveDir;
		Core.IAPMgr.Response = 1;
	}

	public void Dispose()
	{
		if (Directory.Exists(_saveDir))
		{
			Directory.Delete(_saveDir, true);
		}
	}

	protected void Save(string key, string json)
	{
		Directory.CreateDirectory(_saveDir);
		File.WriteAllText(Path.Combine(_saveDir, key + ".json"), json);
	}

	protected string Saved(string key)
	{
		return File.ReadAllText(Path.Combine(_saveDir, key + ".json"));
	}

	protected static void Boot()
	{
		new GameObject("Game").AddComponent<Game>();
	}

	// Null when the object is missing or hidden, as GameObject.Find.
	protected static T Get<T>(string path)
	{
		GameObject go = GameObject.Find(path);
		return go == null ? default(T) : go.GetComponent<T>();
	}

	protected static bool Shown(string path)
	{
		return GameObject.Find(path) != null;
	}

	protected static void Click(string path)
	{
		Get<Button>(path).onClick.Invoke();
	}

	protected static string Text(string path)
	{
		return Get<Text>(path).text;
	}
}
