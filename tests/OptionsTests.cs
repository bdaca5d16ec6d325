/*
 * Opens the options screen from the main menu and checks that it shows stored LocalData settings
 * and switches tabs. It also checks that each change is written back to LocalData and applied to
 * audio sources, quality level and labels. Each test boots afresh through Open, so a record saved
 * before that boot is what the screen starts from. Language tests also cover the main menu and a
 * hidden options panel, whose labels change only once it is shown again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionsTests : GameTest
{
	/// <summary>
	/// Path prefixes for items inside the scrolling content of the graphics and language tabs.
	/// </summary>
	private const string Graphics = Options + "Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/";
	private const string Language = Options + "Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/";

	private static void Open()
	{
		Boot();
		Click(MainMenu + "Bottom/Menu/BT_Options");
	}

	[Fact]
	public void OpensOnAudioWithStoredSettings()
	{
		// AudioMusicMute is absent from this record, yet the Music toggle is still expected on.
		// The stored SFX mute shows as its toggle off.
		Save("LocalData", "{\"ControlType\":1,\"AudioSFXMute\":true,\"AudioMusicVolume\":0.4,\"GraphicsAuto\":false,\"GraphicsQuality\":3,\"Language\":1}");
		Open();
		Assert.True(Shown(Options + "Middle/Panels/AudioPanel"));
		Assert.True(Shown(Options + "Bottom/Menu/Button-Audio/Checkmark"));
		Assert.False(Shown(Options + "Middle/Panels/ControlPanel"));
		Assert.False(Shown(MainMenu + "Bottom"));
		Assert.Equal("选项", Text(Options + "Top/Title/Text"));
		// GameObject.Find skips inactive objects, so the hidden tab panels are reached from the
		// active Panels parent with Transform.Find. Transform.Find also walks inactive children.
		Transform panels = GameObject.Find(Options + "Middle/Panels").transform;
		Assert.True(panels.Find("ControlPanel/Content/Button-Item1/Checkmark").gameObject.activeSelf);
		Assert.False(panels.Find("ControlPanel/Content/Button-Item0/Checkmark").gameObject.activeSelf);
		// Stored sensitivity 1.5 shows halfway between SensitivityMin 0.5 and SensitivityMax 2.5.
		Assert.Equal(0.5f, panels.Find("ControlPanel/Sensitivity/Slider").GetComponent<Slider>().value);
		Assert.False(Get<Toggle>(Options + "Middle/Panels/AudioPanel/SFX/Toggle").isOn);
		Assert.True(Get<Toggle>(Options + "Middle/Panels/AudioPanel/Music/Toggle").isOn);
		Assert.Equal(0.4f, Get<Slider>(Options + "Middle/Panels/AudioPanel/Music/Slider").value);
		Assert.False(panels.Find("GraphicsPanel/Scroll View/Viewport/Content/Auto/Toggle").GetComponent<Toggle>().isOn);
		Assert.True(panels.Find("GraphicsPanel/Scroll View/Viewport/Content/TG_Item3").GetComponent<Toggle>().isOn);
		Assert.True(panels.Find("LanguagePanel/Scroll View/Viewport/Content/TG_Item1").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void TabsSwitchPanelAndCheckmark()
	{
		Open();
		foreach (string tab in new[] { "Control", "Graphics", "Language", "Audio" })
		{
			Click(Options + "Bottom/Menu/Button-" + tab);
			Assert.True(Shown(Options + "Middle/Panels/" + tab + "Panel"));
			Assert.True(Shown(Options + "Bottom/Menu/Button-" + tab + "/Checkmark"));
			// Exactly one child of Panels may be active after each tab click.
			Assert.Single(GameObject.Find(Options + "Middle/Panels").transform.Cast<Transform>(), panel => panel.gameObject.activeSelf);
		}
		// The loop ends on Audio, so the Language checkmark must be off again.
		Assert.False(Shown(Options + "Bottom/Menu/Button-Language/Checkmark"));
	}

	[Fact]
	public void ControlTypeAndSensitivityAreSaved()
	{
		Open();
		Click(Options + "Bottom/Menu/Button-Control");
		Click(Options + "Middle/Panels/ControlPanel/Content/Button-Item1");
		// With the sensitivity range noted in the test above, slider 0.25 maps to 0.5 + 0.25 ×
		// (2.5 − 0.5) = 1. That is the ControlSteerSensitivity expected in the saved record.
		Get<Slider>(Options + "Middle/Panels/ControlPanel/Sensitivity/Slider").value = 0.25f;
		Assert.True(Shown(Options + "Middle/Panels/ControlPanel/Content/Button-Item1/Checkmark"));
		Assert.Contains("\"ControlType\":1,\"ControlSteerSensitivity\":1,", Saved("LocalData"));
	}

	[Fact]
	public void AudioIsSavedAndApplied()
	{
		Open();
		// The toggles are the inverse of the mute flags: isOn false stores and applies mute true.
		Get<Toggle>(Options + "Middle/Panels/AudioPanel/SFX/Toggle").isOn = false;
		Get<Slider>(Options + "Middle/Panels/AudioPanel/SFX/Slider").value = 0.3f;
		Get<Toggle>(Options + "Middle/Panels/AudioPanel/Music/Toggle").isOn = false;
		Get<Slider>(Options + "Middle/Panels/AudioPanel/Music/Slider").value = 0.6f;
		Assert.Contains("\"AudioSFXMute\":true,\"AudioSFXVolume\":0.3,\"AudioMusicMute\":true,\"AudioMusicVolume\":0.6,", Saved("LocalData"));
		Assert.True(Get<AudioSource>("SFX").mute);
		Assert.Equal(0.3f, Get<AudioSource>("SFX").volume);
		Assert.True(Get<AudioSource>("Music").mute);
		Assert.Equal(0.6f, Get<AudioSource>("Music").volume);
	}

	[Fact]
	public void GraphicsAreSavedAndQualityApplied()
	{
		Open();
		Click(Options + "Bottom/Menu/Button-Graphics");
		// Auto is turned off before quality item 2 is chosen. The record must then hold
		// GraphicsAuto false with quality 2, and the engine's quality level must be 2.
		Get<Toggle>(Graphics + "Auto/Toggle").isOn = false;
		Get<Toggle>(Graphics + "TG_Item2").isOn = true;
		Assert.Contains("\"GraphicsAuto\":false,\"GraphicsQuality\":2,", Saved("LocalData"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void LanguageRelabelsShowingPanelsAndStays()
	{
		Open();
		Click(Options + "Bottom/Menu/Button-Language");
		Get<Toggle>(Language + "TG_Item2").isOn = true;
		Assert.Equal("選項", Text(Options + "Top/Title/Text"));
		Assert.Equal("賽車", Text(MainMenu + "Top/Title/Text"));
		// Booting again checks that the chosen language was stored and is used on the next start.
		Boot();
		Assert.Equal("賽車", Text(MainMenu + "Top/Title/Text"));
	}

	[Fact]
	public void HiddenPanelRelabelsOnlyWhenShownAgain()
	{
		Open();
		Click(Options + "BT_Back");
		((LocalData)Base.Framework.Model.GetData(LocalData.ID)).RefreshLanguage(LocalizationCfg.Key.Simplified_Chinese);
		// The options panel is inactive after Back, so it is reached from Canvas with
		// Transform.Find. Its title must still read the old text after the language change.
		Transform options = GameObject.Find("Canvas").transform.Find("UIOptionsPanel");
		Assert.Equal("Options", options.Find("Top/Title/Text").GetComponent<Text>().text);
		Click(MainMenu + "Bottom/Menu/BT_Options");
		Assert.Equal("选项", Text(Options + "Top/Title/Text"));
	}

	[Fact]
	public void BackReturnsToMainMenu()
	{
		// Both back buttons are checked, each from a fresh boot through Open.
		foreach (string back in new[] { "BT_Back", "Top/Title/BT_Back" })
		{
			Open();
			Click(Options + back);
			Assert.False(Shown("Canvas/UIOptionsPanel"));
			Assert.True(Shown(MainMenu + "Bottom"));
		}
	}
}
