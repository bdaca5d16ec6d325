/*
 * Drives an options screen with four tabs (control, audio, graphics, language) that read their
 * starting state from LocalData and write each user change straight back through LocalData's
 * Refresh methods. OnAdd looks up every widget by its hierarchy path and wires its listener.
 * OnShow then caches LocalData, fills in the localized labels, opens the audio tab and copies the
 * stored settings onto the controls; every handler relies on the localData it sets. Audio changes
 * and graphics quality changes are followed by a Game.App refresh call, while language changes
 * reach the labels when LocalData notifies this panel through OnNotified. The back button either
 * closes the panel, reshowing the main menu when MenuState is at MainMenu, or hides an open
 * sub-panel, depending on CurrentStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using Base;
using UnityEngine.Purchasing;
using Stores;

public class UIOptionsPanel : UIPanel
{
	/// <summary>
	/// Key this panel is registered under, passed to the base constructor and to HidePanel in
	/// OnBtBack.
	/// </summary>
	public static int ID = 700464359;

	/// <summary>
	/// The level OnBtBack treats as open: Menu closes the whole panel, and any other value hides
	/// the matching sub-panel and falls back to Menu.
	/// </summary>
	public enum Status : int {
		Menu,
		ControlPanel,
		AudioPanel,
		GraphicsPanel,
		LanguagePanel,
	}

	/// <summary>
	/// Set to Menu in OnShow and read by OnBtBack; the tab handlers switch sub-panels without
	/// assigning it.
	/// </summary>
	private Status CurrentStatus;

	private Text _txLocTitle;

	/// <summary>
	/// Each menu tab has a localized label and a checkmark object; the tab handlers keep one
	/// checkmark active, matching the visible sub-panel.
	/// </summary>
	private Text _txLocMenuControl;
	private GameObject _objMenuControlCheckmark;
	private Text _txLocMenuAudio;
	private GameObject _objMenuAudioCheckmark;
	private Text _txLocMenuGraphics;
	private GameObject _objMenuGraphicsCheckmark;
	private Text _txLocMenuLanguage;
	private GameObject _objMenuLanguageCheckmark;

	// Control
	private GameObject _objControlPanel;
	/// <summary>
	/// Two control-type buttons whose checkmarks mirror Archive.ControlType 0 and 1.
	/// </summary>
	private Text _txLocControlPanelItem0;
	private GameObject _objControlPanelItem0Checkmark;
	private Text _txLocControlPanelItem1;
	private GameObject _objControlPanelItem1Checkmark;
	/// <summary>
	/// Holds the sensitivity as a fraction of the way from SensitivityMin to SensitivityMax, e.g.
	/// 0.5 for the midpoint.
	/// </summary>
	private Slider _sdControlPanelSteerSensitivity;
	// Audio
	private GameObject _objAudioPanel;
	private Text _txLocAudioPanelSFX;
	/// <summary>
	/// Shows "sound on", the opposite of the stored AudioSFXMute flag; the music toggle works the
	/// same way.
	/// </summary>
	private Toggle _tgAudioPanelSFX;
	// SFX
	private Slider _sdAudioPanelSFX;
	// Music
	private Text _txLocAudioPanelMusic;
	private Toggle _tgAudioPanelMusic;
	private Slider _sdAudioPanelMusic;
	// Graphics
	private GameObject _objGraphicsPanel;
	private Text _txLocGraphicsPanelItem0;
	/// <summary>
	/// Auto flag, stored separately from the quality level chosen by the four item toggles.
	/// </summary>
	private Toggle _tgGraphicsPanelAuto;
	/// <summary>
	/// Item toggles 0 to 3 stand for GraphicsQuality 0 to 3.
	/// </summary>
	private Toggle _tgGraphicsPanelItem0;
	private Text _txLocGraphicsPanelItem1;
	private Toggle _tgGraphicsPanelItem1;
	private Text _txLocGraphicsPanelItem2;
	private Toggle _tgGraphicsPanelItem2;
	private Text _txLocGraphicsPanelItem3;
	private Toggle _tgGraphicsPanelItem3;
	// Language
	private GameObject _objLanguagePanel;
	private Text _txLanguagePanelItem0;
	/// <summary>
	/// Language toggles 0, 1 and 2 map to English, Simplified_Chinese and Traditional_Chinese, both
	/// in OnShow and in their handlers.
	/// </summary>
	private Toggle _tgLanguagePanelItem0;
	private Text _txLanguagePanelItem1;
	private Toggle _tgLanguagePanelItem1;
	private Text _txLanguagePanelItem2;
	private Toggle _tgLanguagePanelItem2;

	private Text _txVersion;

	/// <summary>
	/// Fetched from Framework.Model on the first OnShow and kept; every handler reads and writes
	/// settings through it, so the handlers depend on OnShow having run once.
	/// </summary>
	private LocalData localData;

    public UIOptionsPanel() : base(ID, "UIOptionsPanel")
    {
    }

    /// <summary>
    /// Subscribes the panel to LocalData changes only, which OnNotified then filters.
    /// </summary>
    public override List<int> ObserveDataIDs()
    {
        var result = new List<int>();

		result.Add(LocalData.ID);

        return result;
    }

    public override void OnNotified(int dataID)
	{
		// Updates that arrive while the panel is hidden are dropped; OnShow redraws the labels
		// anyway.
		if (IsShowing == false) {
			return;
		}
		
		if(dataID == LocalData.ID)
		{
			LocalData _localData = (LocalData)Framework.Model.GetData(LocalData.ID);
			// Only a Language-subtype notification redraws the labels; audio, graphics and control
			// changes made here are already shown by the widgets themselves.
			if (_localData.NotifyOptionsSubType == LocalData.OptionsSubType.Language) {
				RefreshLanguage ();
			}
		}
	}

	/// <summary>
	/// Binds every widget by its path in the panel hierarchy and attaches the listeners; a renamed
	/// or moved child breaks this lookup. The fields set here are used by OnShow and by the
	/// handlers.
	/// </summary>
	protected override void OnAdd()
        {
		_txLocTitle = PanelObj.Find("Top/Title/Text" ).GetComponent<Text>();
				
		_txLocMenuControl = PanelObj.Find ("Bottom/Menu/Button-Control/Text" ).GetComponent<Text>();
		_objMenuControlCheckmark = PanelObj.Find ("Bottom/Menu/Button-Control/Checkmark" ).gameObject;
		PanelObj.Find("Bottom/Menu/Button-Control").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtControl);

		_txLocMenuAudio = PanelObj.Find ("Bottom/Menu/Button-Audio/Text" ).GetComponent<Text>();
		_objMenuAudioCheckmark = PanelObj.Find ("Bottom/Menu/Button-Audio/Checkmark").gameObject;
		PanelObj.Find("Bottom/Menu/Button-Audio").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtAudio);

		_txLocMenuGraphics = PanelObj.Find ("Bottom/Menu/Button-Graphics/Text" ).GetComponent<Text>();
		_objMenuGraphicsCheckmark = PanelObj.Find("Bottom/Menu/Button-Graphics/Checkmark").gameObject;
		PanelObj.Find("Bottom/Menu/Button-Graphics").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtGraphics);

		_txLocMenuLanguage = PanelObj.Find ("Bottom/Menu/Button-Language/Text" ).GetComponent<Text>();
		_objMenuLanguageCheckmark = PanelObj.Find("Bottom/Menu/Button-Language/Checkmark").gameObject;
		PanelObj.Find("Bottom/Menu/Button-Language").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtLanguage);

		// Control
		_objControlPanel = PanelObj.Find ("Middle/Panels/ControlPanel").gameObject;
		_txLocControlPanelItem0 = PanelObj.Find ("Middle/Panels/ControlPanel/Content/Button-Item0/Text" ).GetComponent<Text>();
		_objControlPanelItem0Checkmark = PanelObj.Find ("Middle/Panels/ControlPanel/Content/Button-Item0/Checkmark").gameObject;
		PanelObj.Find("Middle/Panels/ControlPanel/Content/Button-Item0").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtControlPanelItem0);

		_txLocControlPanelItem1 = PanelObj.Find ("Middle/Panels/ControlPanel/Content/Button-Item1/Text" ).GetComponent<Text>();
		_objControlPanelItem1Checkmark = PanelObj.Find ("Middle/Panels/ControlPanel/Content/Button-Item1/Checkmark").gameObject;
		PanelObj.Find("Middle/Panels/ControlPanel/Content/Button-Item1").GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtControlPanelItem1);

		_sdControlPanelSteerSensitivity = PanelObj.Find ("Middle/Panels/ControlPanel/Sensitivity/Slider" ).GetComponent<Slider>();
		_sdControlPanelSteerSensitivity.onValueChanged.AddListener( UIOptionsPanel_OnSdControlPanelSteerSensitivity );

		// Audio
		_objAudioPanel = PanelObj.Find ("Middle/Panels/AudioPanel").gameObject;
		_txLocAudioPanelSFX = PanelObj.Find ("Middle/Panels/AudioPanel/SFX/Text" ).GetComponent<Text>();
		_tgAudioPanelSFX = PanelObj.Find("Middle/Panels/AudioPanel/SFX/Toggle").GetComponent<Toggle>();
		_tgAudioPanelSFX.onValueChanged.AddListener( UIOptionsPanel_OnTgAudioPanelSFX );
		_sdAudioPanelSFX = PanelObj.Find ("Middle/Panels/AudioPanel/SFX/Slider" ).GetComponent<Slider>();
		_sdAudioPanelSFX.onValueChanged.AddListener( UIOptionsPanel_OnSdAudioPanelSFX );
		_txLocAudioPanelMusic = PanelObj.Find ("Middle/Panels/AudioPanel/Music/Text" ).GetComponent<Text>();
		_tgAudioPanelMusic = PanelObj.Find("Middle/Panels/AudioPanel/Music/Toggle").GetComponent<Toggle>();
		_tgAudioPanelMusic.onValueChanged.AddListener( UIOptionsPanel_OnTgAudioPanelMusic );
		_sdAudioPanelMusic = PanelObj.Find ("Middle/Panels/AudioPanel/Music/Slider" ).GetComponent<Slider>();
		_sdAudioPanelMusic.onValueChanged.AddListener( UIOptionsPanel_OnSdAudioPanelMusic );

		// Graphics
		_objGraphicsPanel = PanelObj.Find ("Middle/Panels/GraphicsPanel").gameObject;
		_txLocGraphicsPanelItem0 = PanelObj.Find ("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item0/Label" ).GetComponent<Text>();
		// The auto toggle sits under its own Auto node, while each item toggle is the TG_ItemN
		// node itself, with its Label child as the text.
		_tgGraphicsPanelAuto = PanelObj.Find("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/Auto/Toggle").GetComponent<Toggle>();
		_tgGraphicsPanelAuto.onValueChanged.AddListener( UIOptionsPanel_OnTgGraphicsPanelAuto );
		_tgGraphicsPanelItem0 = PanelObj.Find("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item0").GetComponent<Toggle>();
		_tgGraphicsPanelItem0.onValueChanged.AddListener( UIOptionsPanel_OnTgGraphicsPanelItem0 );
		_txLocGraphicsPanelItem1 = PanelObj.Find ("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item1/Label" ).GetComponent<Text>();
		_tgGraphicsPanelItem1 = PanelObj.Find("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item1").GetComponent<Toggle>();
		_tgGraphicsPanelItem1.onValueChanged.AddListener( UIOptionsPanel_OnTgGraphicsPanelItem1 );
		_txLocGraphicsPanelItem2 = PanelObj.Find ("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item2/Label" ).GetComponent<Text>();
		_tgGraphicsPanelItem2 = PanelObj.Find("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item2").GetComponent<Toggle>();
		_tgGraphicsPanelItem2.onValueChanged.AddListener( UIOptionsPanel_OnTgGraphicsPanelItem2 );
		_txLocGraphicsPanelItem3 = PanelObj.Find ("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item3/Label" ).GetComponent<Text>();
		_tgGraphicsPanelItem3 = PanelObj.Find("Middle/Panels/GraphicsPanel/Scroll View/Viewport/Content/TG_Item3").GetComponent<Toggle>();
		_tgGraphicsPanelItem3.onValueChanged.AddListener( UIOptionsPanel_OnTgGraphicsPanelItem3 );
		// Language
		_objLanguagePanel = PanelObj.Find ("Middle/Panels/LanguagePanel").gameObject;
		_txLanguagePanelItem0 = PanelObj.Find ("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item0/Label" ).GetComponent<Text>();
		_tgLanguagePanelItem0 = PanelObj.Find("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item0").GetComponent<Toggle>();
		_tgLanguagePanelItem0.onValueChanged.AddListener( UIOptionsPanel_OnTgLanguagePanelItem0 );
		_txLanguagePanelItem1 = PanelObj.Find ("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item1/Label" ).GetComponent<Text>();
		_tgLanguagePanelItem1 = PanelObj.Find("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item1").GetComponent<Toggle>();
		_tgLanguagePanelItem1.onValueChanged.AddListener( UIOptionsPanel_OnTgLanguagePanelItem1 );
		_txLanguagePanelItem2 = PanelObj.Find ("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item2/Label" ).GetComponent<Text>();
		_tgLanguagePanelItem2 = PanelObj.Find("Middle/Panels/LanguagePanel/Scroll View/Viewport/Content/TG_Item2").GetComponent<Toggle>();
		_tgLanguagePanelItem2.onValueChanged.AddListener( UIOptionsPanel_OnTgLanguagePanelItem2 );

		// Version
		_txVersion = PanelObj.Find ("Middle/Text-Version" ).GetComponent<Text>();
		// Shows the build version with a prefix, e.g. "v 1.0.3" for version 1.0.3.
		_txVersion.text = "v " + Application.version;
		
		// Both back buttons share one handler, so they behave identically.
		PanelObj.Find( "BT_Back" ).GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtBack);
		PanelObj.Find( "Top/Title/BT_Back" ).GetComponent<Button>().onClick.AddListener(UIOptionsPanel_OnBtBack);
	}

	/// <summary>
	/// Fills each label from LocalizationCfg by numeric content key for the current language; it
	/// runs on show and after a Language notification.
	/// </summary>
	private void RefreshLanguage()
	{
		_txLocTitle.text = LocalizationCfg.GetContent (5000);
		_txLocMenuControl.text = LocalizationCfg.GetContent(5001);
		_txLocMenuAudio.text = LocalizationCfg.GetContent(5002);
		_txLocMenuGraphics.text = LocalizationCfg.GetContent(5003);
		_txLocMenuLanguage.text = LocalizationCfg.GetContent(5004);

		_txLocControlPanelItem0.text = LocalizationCfg.GetContent(5005);
		_txLocControlPanelItem1.text = LocalizationCfg.GetContent(5006);
		_txLocAudioPanelSFX.text = LocalizationCfg.GetContent(5007);
		_txLocAudioPanelMusic.text = LocalizationCfg.GetContent(5008);
		_txLocGraphicsPanelItem0.text = LocalizationCfg.GetContent(5011);
		_txLocGraphicsPanelItem1.text = LocalizationCfg.GetContent(5012);
		_txLocGraphicsPanelItem2.text = LocalizationCfg.GetContent(5013);
		_txLocGraphicsPanelItem3.text = LocalizationCfg.GetContent(5014);
	}

    /// <summary>
    /// Resets the panel on each show: Menu status, audio tab visible, and every control set from
    /// the saved archive.
    /// </summary>
    protected override void OnShow() {
		if(localData == null)
		{
			// Fetched only once; later shows reuse the same object.
			this.localData = (LocalData)Framework.Model.GetData(LocalData.ID);
		}
	
		RefreshLanguage ();

		// Hides the main menu's bottom bar while options are open. Going back restores the main
		// menu panel only when MenuState is in its MainMenu status.
		UIMainMenuPanel _uiMainMenuPanel = (UIMainMenuPanel)Game.UIPanelMgr.GetPanel (UIMainMenuPanel.ID);
		_uiMainMenuPanel.ToggleBottom (false);
		// From here, Back closes the whole options panel.
		CurrentStatus = Status.Menu;

		RefreshLanguage();

		_objControlPanel.SetActive(false);
		_objMenuControlCheckmark.SetActive(false);
		// The audio tab is the one opened by default.
		_objAudioPanel.SetActive(true);
		_objMenuAudioCheckmark.SetActive(true);
		_objGraphicsPanel.SetActive(false);
		_objMenuGraphicsCheckmark.SetActive(false);
		_objLanguagePanel.SetActive(false);
		_objMenuLanguageCheckmark.SetActive(false);

		// A ControlType other than 0 or 1 leaves both checkmarks as they were.
		if (localData.Archive.ControlType == 0) {
			_objControlPanelItem0Checkmark.SetActive(true);
			_objControlPanelItem1Checkmark.SetActive(false);
		}else	if (localData.Archive.ControlType == 1) {
			_objControlPanelItem0Checkmark.SetActive(false);
			_objControlPanelItem1Checkmark.SetActive(true);
		}
		// Normalizes the stored sensitivity for the slider, e.g. min 0.5, max 2.5 and sensitivity
		// 1.5 give (1.5-0.5)/(2.5-0.5) = 0.5; the slider handler reverses this mapping.
		_sdControlPanelSteerSensitivity.value = (localData.Archive.ControlSteerSensitivity - localData.SensitivityMin)/(localData.SensitivityMax - localData.SensitivityMin);

		// Assigning isOn and value goes through the UI setters, which raise onValueChanged when
		// the value changes, so the handlers below can run here and store these same settings back
		// into localData; that is why localData is fetched first.
		_tgAudioPanelSFX.isOn = localData.Archive.AudioSFXMute == false;
		_sdAudioPanelSFX.value = localData.Archive.AudioSFXVolume;
		_tgAudioPanelMusic.isOn = localData.Archive.AudioMusicMute == false;
		_sdAudioPanelMusic.value = localData.Archive.AudioMusicVolume;

		_tgGraphicsPanelAuto.isOn = localData.Archive.GraphicsAuto;

		// Only a quality of 0 to 3 selects a toggle; any other value leaves all four unchanged.
		if (localData.Archive.GraphicsQuality == 0) {
			_tgGraphicsPanelItem0.isOn = true;
			_tgGraphicsPanelItem1.isOn = false;
			_tgGraphicsPanelItem2.isOn = false;
			_tgGraphicsPanelItem3.isOn = false;
		}else	if (localData.Archive.GraphicsQuality == 1) {
			_tgGraphicsPanelItem0.isOn = false;
			_tgGraphicsPanelItem1.isOn = true;
			_tgGraphicsPanelItem2.isOn = false;
			_tgGraphicsPanelItem3.isOn = false;
		}else	if (localData.Archive.GraphicsQuality == 2) {
			_tgGraphicsPanelItem0.isOn = false;
			_tgGraphicsPanelItem1.isOn = false;
			_tgGraphicsPanelItem2.isOn = true;
			_tgGraphicsPanelItem3.isOn = false;
		}else	if (localData.Archive.GraphicsQuality == 3) {
			_tgGraphicsPanelItem0.isOn = false;
			_tgGraphicsPanelItem1.isOn = false;
			_tgGraphicsPanelItem2.isOn = false;
			_tgGraphicsPanelItem3.isOn = true;
		}

		// The current language comes from LocalizationCfg, not from the archive; a language other
		// than these three leaves the toggles unchanged.
		if (LocalizationCfg.CurrentLanguage == LocalizationCfg.Key.English) {
			_tgLanguagePanelItem0.isOn = true;
			_tgLanguagePanelItem1.isOn = false;
			_tgLanguagePanelItem2.isOn = false;
		}else	if (LocalizationCfg.CurrentLanguage == LocalizationCfg.Key.Simplified_Chinese) {
			_tgLanguagePanelItem0.isOn = false;
			_tgLanguagePanelItem1.isOn = true;
			_tgLanguagePanelItem2.isOn = false;
		}else	if (LocalizationCfg.CurrentLanguage == LocalizationCfg.Key.Traditional_Chinese) {
			_tgLanguagePanelItem0.isOn = false;
			_tgLanguagePanelItem1.isOn = false;
			_tgLanguagePanelItem2.isOn = true;
		}
    }

	/// <summary>
	/// Each tab handler shows one sub-panel and its checkmark and hides the other three;
	/// CurrentStatus stays as it is.
	/// </summary>
	private void UIOptionsPanel_OnBtControl()
	{
		_objMenuControlCheckmark.SetActive(true);
		_objMenuAudioCheckmark.SetActive(false);
		_objMenuGraphicsCheckmark.SetActive(false);
		_objMenuLanguageCheckmark.SetActive(false);

		_objControlPanel.SetActive(true);
		_objAudioPanel.SetActive(false);
		_objGraphicsPanel.SetActive(false);
		_objLanguagePanel.SetActive(false);
	}

	private void UIOptionsPanel_OnBtAudio()
	{
		_objMenuControlCheckmark.SetActive(false);
		_objMenuAudioCheckmark.SetActive(true);
		_objMenuGraphicsCheckmark.SetActive(false);
		_objMenuLanguageCheckmark.SetActive(false);

		_objControlPanel.SetActive(false);
		_objAudioPanel.SetActive(true);
		_objGraphicsPanel.SetActive(false);
		_objLanguagePanel.SetActive(false);
	}

	private void UIOptionsPanel_OnBtGraphics()
	{
		_objMenuControlCheckmark.SetActive(false);
		_objMenuAudioCheckmark.SetActive(false);
		_objMenuGraphicsCheckmark.SetActive(true);
		_objMenuLanguageCheckmark.SetActive(false);

		_objControlPanel.SetActive(false);
		_objAudioPanel.SetActive(false);
		_objGraphicsPanel.SetActive(true);
		_objLanguagePanel.SetActive(false);
	}

	private void UIOptionsPanel_OnBtLanguage()
	{
		_objMenuControlCheckmark.SetActive(false);
		_objMenuAudioCheckmark.SetActive(false);
		_objMenuGraphicsCheckmark.SetActive(false);
		_objMenuLanguageCheckmark.SetActive(true);

		_objControlPanel.SetActive(false);
		_objAudioPanel.SetActive(false);
		_objGraphicsPanel.SetActive(false);
		_objLanguagePanel.SetActive(true);
	}

	private void UIOptionsPanel_OnBtControlPanelItem0()
	{
		_objControlPanelItem0Checkmark.SetActive(true);
		_objControlPanelItem1Checkmark.SetActive(false);

		// Changes only the control type and passes the current sensitivity through unchanged;
		// unlike the audio and graphics handlers, no Game.App refresh call follows.
		localData.RefreshControl (0, localData.Archive.ControlSteerSensitivity);
	}

	private void UIOptionsPanel_OnBtControlPanelItem1()
	{
		_objControlPanelItem0Checkmark.SetActive(false);
		_objControlPanelItem1Checkmark.SetActive(true);

		localData.RefreshControl (1, localData.Archive.ControlSteerSensitivity);
	}

	private void UIOptionsPanel_OnSdControlPanelSteerSensitivity(float value)
	{
		// Inverse of the mapping in OnShow: with min 0.5 and max 2.5, a slider value of 0.25 gives
		// 0.5 + 2.0*0.25 = 1.0. The current control type is kept.
		float _sensitivity = localData.SensitivityMin + (localData.SensitivityMax - localData.SensitivityMin)*value;
		localData.RefreshControl (localData.Archive.ControlType, _sensitivity);
	}

	private void UIOptionsPanel_OnTgAudioPanelSFX(bool on)
	{
		// Toggle on means sound on, so mute is stored as its negation and the volume is carried
		// over; OnRefreshAudio is called after each store.
		localData.RefreshAudioSFX(on == false,localData.Archive.AudioSFXVolume);
		Game.App.OnRefreshAudio ();
	}

	private void UIOptionsPanel_OnSdAudioPanelSFX(float value)
	{
		// Keeps the mute flag and stores only the new volume.
		localData.RefreshAudioSFX (localData.Archive.AudioSFXMute, value);
		Game.App.OnRefreshAudio ();
	}

	private void UIOptionsPanel_OnTgAudioPanelMusic(bool on)
	{
		localData.RefreshAudioMusic(on == false,localData.Archive.AudioMusicVolume);
		Game.App.OnRefreshAudio ();
	}

	private void UIOptionsPanel_OnSdAudioPanelMusic(float value)
	{
		localData.RefreshAudioMusic (localData.Archive.AudioMusicMute, value);
		Game.App.OnRefreshAudio ();
	}

	private void UIOptionsPanel_OnTgGraphicsPanelAuto(bool on)
	{
		// Stores only the auto flag, keeps the quality, and makes no OnRefreshGraphic call.
		localData.RefreshGraphics (localData.Archive.GraphicsQuality, on);
	}

	private void UIOptionsPanel_OnTgGraphicsPanelItem0(bool on)
	{
		// A false callback is ignored, so switching a toggle off never writes a quality; only the
		// toggle being turned on stores its level and triggers the graphics refresh.
		if (on) 
		{
			localData.RefreshGraphics (0, localData.Archive.GraphicsAuto);
			Game.App.OnRefreshGraphic ();
		}
	}

	private void UIOptionsPanel_OnTgGraphicsPanelItem1(bool on)
	{
		if (on) 
		{
			localData.RefreshGraphics (1, localData.Archive.GraphicsAuto);
			Game.App.OnRefreshGraphic ();
		}
	}

	private void UIOptionsPanel_OnTgGraphicsPanelItem2(bool on)
	{
		if (on) 
		{
			localData.RefreshGraphics (2, localData.Archive.GraphicsAuto);
			Game.App.OnRefreshGraphic ();
		}
	}

	private void UIOptionsPanel_OnTgGraphicsPanelItem3(bool on)
	{
		if (on) 
		{
			localData.RefreshGraphics (3, localData.Archive.GraphicsAuto);
			Game.App.OnRefreshGraphic ();
		}
	}

	private void UIOptionsPanel_OnTgLanguagePanelItem0(bool on)
	{
		// As with graphics, only the toggle being turned on acts; the label update comes back
		// through OnNotified rather than from here.
		if (on) 
		{
			localData.RefreshLanguage(LocalizationCfg.Key.English);
		}
	}

	private void UIOptionsPanel_OnTgLanguagePanelItem1(bool on)
	{
		if (on) 
		{
			localData.RefreshLanguage(LocalizationCfg.Key.Simplified_Chinese);
		}
	}

	private void UIOptionsPanel_OnTgLanguagePanelItem2(bool on)
	{
		if (on) {
			localData.RefreshLanguage (LocalizationCfg.Key.Traditional_Chinese);
		}
	}

	private void UIOptionsPanel_OnBtBack()
	{
		// At the Menu level, hide this panel, then bring the main menu back only if MenuState
		// reports MainMenu; otherwise nothing else is shown from here.
		if (CurrentStatus == Status.Menu) {

			Game.UIPanelMgr.HidePanel (ID);

			MenuState _state = (MenuState)Game.App.GetState (MenuState.ID);

			if (MenuState.Status.MainMenu == _state.CurrentStatus) {
				Game.UIPanelMgr.ShowPanel ( UIMainMenuPanel.ID);
			}
		} else if (CurrentStatus == Status.ControlPanel) {
			// At a sub-panel level, hide just that panel and drop back to Menu, so the next Back
			// closes the whole options panel; the tab checkmark is left as it was.
			_objControlPanel.SetActive(false);
			CurrentStatus = Status.Menu;
		}else if (CurrentStatus == Status.AudioPanel) {
			_objAudioPanel.SetActive(false);
			CurrentStatus = Status.Menu;
		}else if (CurrentStatus == Status.GraphicsPanel) {
			_objGraphicsPanel.SetActive(false);
			CurrentStatus = Status.Menu;
		}else if (CurrentStatus == Status.LanguagePanel) {
			_objLanguagePanel.SetActive(false);
			CurrentStatus = Status.Menu;
		}
	}

}
