using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Base
{
	/// <summary>
	/// One state of the App; entered and left through App.ChangeState.
	/// </summary>
	public class State
	{
		public readonly int StateID;

		public State(int id)
		{
			StateID = id;
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnExit()
		{
		}
	}
}

namespace Base.App
{
	/// <summary>
	/// Runs the states, owns the game's two audio sources and saves archives as JSON files.
	/// </summary>
	public class App
	{
		private readonly Dictionary<int, State> _states = new Dictionary<int, State>();
		private readonly AudioSource _asSFX = new GameObject("SFX").AddComponent<AudioSource>();
		private readonly AudioSource _asMusic = new GameObject("Music").AddComponent<AudioSource>();

		public State CurrentState { get; private set; }

		public void AddState(State state)
		{
			_states.Add(state.StateID, state);
		}

		public State GetState(int id)
		{
			return _states[id];
		}

		public void ChangeState(int id)
		{
			if (CurrentState != null)
			{
				CurrentState.OnExit();
			}
			CurrentState = _states[id];
			CurrentState.OnEnter();
		}

		public void OnRefreshAudio()
		{
			LocalArchive archive = ((LocalData)Framework.Model.GetData(LocalData.ID)).Archive;
			_asSFX.mute = archive.AudioSFXMute;
			_asSFX.volume = archive.AudioSFXVolume;
			_asMusic.mute = archive.AudioMusicMute;
			_asMusic.volume = archive.AudioMusicVolume;
		}

		public void OnRefreshGraphic()
		{
			QualitySettings.SetQualityLevel(((LocalData)Framework.Model.GetData(LocalData.ID)).Archive.GraphicsQuality);
		}

		public static void SaveArchive(string key, object archive)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Path.Combine(Application.persistentDataPath, key + ".json"), JsonUtility.ToJson(archive));
		}

		// A new T when nothing is saved yet: a new player's defaults.
		public static T LoadArchive<T>(string key) where T : new()
		{
			string path = Path.Combine(Application.persistentDataPath, key + ".json");
			return File.Exists(path) ? JsonUtility.FromJson<T>(File.ReadAllText(path)) : new T();
		}
	}
}
