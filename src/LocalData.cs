/*
 * Loads this device's settings archive when constructed and sets the current language from it,
 * then offers one setter for each group of settings; each setter writes its fields, records which
 * group changed, saves the whole archive as JSON and notifies the observers of LocalData.ID.
 */
using Base;
using Base.App;

/// <summary>
/// This device's settings: control, audio, graphics and language. Each change is saved at once
/// and notified with the subtype that changed.
/// </summary>
public class LocalData : Data
{
	public static int ID = 1;

	public enum OptionsSubType
	{
		Control,
		AudioTotal,
		AudioSFX,
		Graphics,
		Language,
	}

	public readonly string SaveKey = "LocalData";
	public readonly float SensitivityMin = 0.5f;
	public readonly float SensitivityMax = 2.5f;

	public LocalArchive Archive;
	public OptionsSubType NotifyOptionsSubType;

	public LocalData() : base(ID)
	{
		// With no saved file this gives LocalArchive's defaults, so a fresh device starts in
		// English.
		Archive = App.LoadArchive<LocalArchive>(SaveKey);
		LocalizationCfg.CurrentLanguage = Archive.Language;
	}

	public void RefreshControl(int controlType, float sensitivity)
	{
		Archive.ControlType = controlType;
		Archive.ControlSteerSensitivity = sensitivity;
		SaveAndNotify(OptionsSubType.Control);
	}

	public void RefreshAudioSFX(bool mute, float volume)
	{
		Archive.AudioSFXMute = mute;
		Archive.AudioSFXVolume = volume;
		SaveAndNotify(OptionsSubType.AudioSFX);
	}

	public void RefreshAudioMusic(bool mute, float volume)
	{
		Archive.AudioMusicMute = mute;
		Archive.AudioMusicVolume = volume;
		// Music changes are reported as AudioTotal, so observers that filter on the subtype see
		// them under that name.
		SaveAndNotify(OptionsSubType.AudioTotal);
	}

	public void RefreshGraphics(int quality, bool auto)
	{
		Archive.GraphicsQuality = quality;
		Archive.GraphicsAuto = auto;
		SaveAndNotify(OptionsSubType.Graphics);
	}

	public void RefreshLanguage(LocalizationCfg.Key language)
	{
		Archive.Language = language;
		LocalizationCfg.CurrentLanguage = language;
		SaveAndNotify(OptionsSubType.Language);
	}

	private void SaveAndNotify(OptionsSubType subType)
	{
		// The subtype is set before Notify so that observers reading NotifyOptionsSubType in
		// OnNotified see this change's group; saving comes first, so the file already holds the
		// new values when they run.
		NotifyOptionsSubType = subType;
		App.SaveArchive(SaveKey, Archive);
		Notify();
	}
}

/// <summary>
/// LocalData's saved fields; a new player gets these defaults.
/// </summary>
public class LocalArchive
{
	public int ControlType = 0;
	public float ControlSteerSensitivity = 1.5f;
	public bool AudioSFXMute = false;
	public float AudioSFXVolume = 1f;
	public bool AudioMusicMute = false;
	public float AudioMusicVolume = 1f;
	public bool GraphicsAuto = true;
	public int GraphicsQuality = 1;
	public LocalizationCfg.Key Language = LocalizationCfg.Key.English;
}
