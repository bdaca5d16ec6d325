/*
 * Runs the main menu screen. OnAdd looks up its widgets in the panel hierarchy and wires the
 * buttons. Each OnShow gets the shared player and car data, the menu state and sibling panels,
 * fills labels and currencies from the player archive, loads the current car model and sets the
 * menu camera. While showing, it listens to LocalData and PlayerData and refreshes the language or
 * player fields when notified. The refresh methods need both the widget fields set in OnAdd and
 * the references set in OnShow.
 */
using UnityEngine;
using UnityEngine.UI;
using Base;
using Base.App;

public class UIMainMenuPanel : UIPanel
{
	/// <summary>
	/// Passed to the base constructor with the panel name, and used by other code to look up or
	/// show this panel.
	/// </summary>
	public static int ID = 652268048;

	public SpriteList SpriteList_Currency;
	public ColorList ColorList_GameOver;
	public SpriteList SpriteList_Item;

	public Text _txTitle;
	public Text _txTopScore;
	public Text _txTopScoreValue;

	private Text _txPlayerLv;
	private Text _txPlayerExpValue;
	private Image _imPlayerExpValue;
	private InputField _ifNickname;


	/// <summary>
	/// These are created with the panel but do nothing until Init binds them to the Copper, Silver
	/// and Gold nodes in OnAdd.
	/// </summary>
	private UICurrencyWidget _cwCopper = new UICurrencyWidget();
	private UICurrencyWidget _cwSilver = new UICurrencyWidget();
	private UICurrencyWidget _cwGold = new UICurrencyWidget();

	private GameObject _objBottom;

	private Text _txLocOptions;
	private Text _txLocGarage;
	private Text _txLocStore;
	private Text _txLocBtStart;

	private GameObject _objBtDailyRewardMsg;

	/// <summary>
	/// These are null until the first OnShow fills them. ToggleBottom(true), RefreshMsg and the
	/// store handlers all read them, so they must not run before the panel has been shown once.
	/// </summary>
	private MenuState menuState;
	private UIStorePanel storePanel;
	private PlayerData playerData;
	private CarData carData;
	private UIDailyRewardPanel dailyRewardPanel;

	public UIMainMenuPanel() : base(ID, "UIMainMenuPanel")
	{

	}

	/// <summary>
	/// SetActive is called only when the state actually changes. Showing the bottom bar also sets
	/// the menu status back to MainMenu, while hiding it leaves the status alone.
	/// </summary>
	public void ToggleBottom(bool show)
	{
		if (_objBottom.activeSelf != show)
		{
			_objBottom.SetActive(show);
		}
		if (show)
		{
			menuState.CurrentStatus = MenuState.Status.MainMenu;
		}
	}

	public void RefreshMsg()
	{
		// The badge on the daily reward button is shown exactly when the daily reward panel
		// reports that a sign-on is available.
		bool hasMsg = dailyRewardPanel.CanSignOn();
		_objBtDailyRewardMsg.SetActive(hasMsg);
	}

	public override System.Collections.Generic.List<int> ObserveDataIDs()
	{
		// Subscribes to two data IDs, and OnNotified branches on which one changed.
		System.Collections.Generic.List<int> pids = new System.Collections.Generic.List<int>();
		pids.Add(LocalData.ID);
		pids.Add(PlayerData.ID);
		return pids;
	}

	public override void OnNotified(int dataID)
	{
		// Notifications are dropped while the panel is hidden. Nothing is lost, because OnShow
		// refreshes language and player data itself.
		if (!IsShowing)
		{
			return;
		}
		if (dataID == LocalData.ID)
		{
			LocalData ld = (LocalData)Base.Framework.Model.GetData(LocalData.ID);
			// Only the language subtype and the two audio subtypes react. Any other options
			// subtype is ignored.
			switch (ld.NotifyOptionsSubType)
			{
				case LocalData.OptionsSubType.Language:
					RefreshLanguage();
					break;
				case LocalData.OptionsSubType.AudioTotal:
				case LocalData.OptionsSubType.AudioSFX:
					RefreshAudio();
					break;
			}
		}
		else if (dataID == PlayerData.ID)
		{
			RefreshPlayerData();
		}
	}
	private void RefreshLanguage()
	{
		// Rereads every localized label, so a language change takes effect without reopening the
		// panel.
		_txTitle.text = LocalizationCfg.GetContent(1000);
		_txTopScore.text = LocalizationCfg.GetContent(2011);

		_txLocOptions.text = LocalizationCfg.GetContent(5000);
		_txLocGarage.text = LocalizationCfg.GetContent(3000);
		_txLocStore.text = LocalizationCfg.GetContent(4000);
		_txLocBtStart.text = LocalizationCfg.GetContent(2004);
	}
	private void RefreshAudio()
	{
	}

	protected override void OnAdd()
	{
		// Both this line and the SpriteList_Item lookup take the first SpriteList on PanelObj, so
		// the two fields hold the same component.
		SpriteList_Currency = PanelObj.GetComponent<SpriteList>();
		ColorList_GameOver = PanelObj.GetComponent<ColorList>();
		SpriteList_Item = PanelObj.GetComponent<SpriteList>();
		_txTitle = PanelObj.Find("Top/Title/Text").GetComponent<Text>();
		_txTopScore = PanelObj.Find("Top/TopScore/Text").GetComponent<Text>();
		_txTopScoreValue = PanelObj.Find("Top/TopScore/Text-Value").GetComponent<Text>();

		_txPlayerLv = PanelObj.Find("Top/BT_Player/Level/TX_Value").GetComponent<Text>();
		_imPlayerExpValue = PanelObj.Find("Top/BT_Player/Exp/IM_Value").GetComponent<Image>();
		_txPlayerExpValue = PanelObj.Find("Top/BT_Player/Exp/TX_Value").GetComponent<Text>();
		_ifNickname = PanelObj.Find("Top/Nickname/InputField").GetComponent<InputField>();
		// The nickname is saved only when editing ends, not on each keystroke.
		_ifNickname.onEndEdit.AddListener(OnPlayerNicknameEndEdit);

		_cwCopper.Init(PanelObj.Find("Top/Currency/Copper"));
		_cwSilver.Init(PanelObj.Find("Top/Currency/Silver"));
		_cwGold.Init(PanelObj.Find("Top/Currency/Gold"));
		_objBottom = PanelObj.Find("Bottom").gameObject;

		_txLocOptions = PanelObj.Find("Bottom/Menu/BT_Options/Text").GetComponent<Text>();
		_txLocGarage = PanelObj.Find("Bottom/Menu/BT_Garage/Text").GetComponent<Text>();
		_txLocStore = PanelObj.Find("Bottom/Menu/BT_Store/Text").GetComponent<Text>();
		_txLocBtStart = PanelObj.Find("Bottom/BT_Start/Text").GetComponent<Text>();

		_objBtDailyRewardMsg = PanelObj.Find("Bottom/Button-DailyReward/Msg").gameObject;
		PanelObj.Find("Top/BT_Player").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtPlayer);
		PanelObj.Find("Top/Currency/Copper").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtAddCopper);
		PanelObj.Find("Top/Currency/Silver").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtAddSilver);
		PanelObj.Find("Top/Currency/Gold").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtAddGold);
		PanelObj.Find("Bottom/BT_Start").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtStart);
		PanelObj.Find("Bottom/Menu/BT_Options").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtOptions);
		PanelObj.Find("Bottom/Menu/BT_Garage").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtGarage);
		// The store button reuses the copper handler, so it opens the store on the copper tab
		// (CurSkuType 0).
		PanelObj.Find("Bottom/Menu/BT_Store").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtAddCopper);
		PanelObj.Find("Bottom/Button-DailyReward").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtDailyReward);
		PanelObj.Find("Bottom/Button-VideoReward").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtVideoReward);
		PanelObj.Find("Bottom/Button-NoADS").GetComponent<Button>().onClick.AddListener(UIMainMenuPanel_OnBtNoADS);
	}

	private void RefreshBtADS()
	{
		Transform tfBtADS = PanelObj.Find("Bottom/Button-NoADS");
		// The no-ads button stays visible while the archive's HasAds flag is true.
		tfBtADS.gameObject.SetActive(playerData.Archive.HasAds);
	}

	protected override void OnShow()
	{
		// Each reference is resolved once and then kept for all later shows.
		if (playerData == null)
		{
			playerData = (PlayerData)Base.Framework.Model.GetData(PlayerData.ID);
		}
		if (carData == null)
		{
			carData = (CarData)Base.Framework.Model.GetData(CarData.ID);
		}
		if (menuState == null)
		{
			menuState = (MenuState)Game.App.GetState(MenuState.ID);
		}
		if (storePanel == null)
		{
			storePanel = (UIStorePanel)Game.UIPanelMgr.GetPanel(UIStorePanel.ID);
		}
		if (dailyRewardPanel == null)
		{
			dailyRewardPanel = (UIDailyRewardPanel)Game.UIPanelMgr.GetPanel(UIDailyRewardPanel.ID);
		}

		RefreshLanguage();
		RefreshPlayerData();
		CarArchive carArchive = null;
		// The current car's archive is passed to CarData before the model switch reads
		// carData.Archive.
		playerData.GetCarArchive(playerData.Archive.CurrentCarAssetID, out carArchive);
		carData.RefreshCar(carArchive);
		menuState.SwitchCarModel(carData.Archive, () =>
		{
			// Runs after the car model switch. If the selected paint is not owned (flag 0), select
			// the first owned paint, searching from index 0 up. If no paint is owned,
			// PaintColorIndex is left unchanged.
			if (carData.Archive.PaintColorHads[carData.Archive.PaintColorIndex] == 0)
			{
				for (int i = 0; i < carData.Archive.PaintColorHads.Count; i++)
				{
					if (carData.Archive.PaintColorHads[i] == 1)
					{
						carData.Archive.PaintColorIndex = i;
						break;
					}
				}
			}
			
		});
		// This goes through OnNotified, which returns early unless IsShowing is already true at
		// this point.
		OnNotified(PlayerData.ID);
		RefreshBtADS();

		// Showing the bottom bar here also puts the menu state back into MainMenu status.
		ToggleBottom(true);
		// Sets the menu camera's desired framing: pivot height 2, pivot yaw 315 degrees, camera at
		// -3 on Z, and camera pitch 25 degrees.
		menuState.PlayerCamera.Cp.DesiredPivotPositionY = 2f;
		menuState.PlayerCamera.Cp.DesiredPivotRotationY = 315f;
		menuState.PlayerCamera.Cp.DesiredCameraPositionZ = -3f;
		menuState.PlayerCamera.Cp.DesiredCameraRotationX = 25f;
		RefreshMsg();
	}
	private void RefreshPlayerData()
	{
		_txTopScoreValue.text = playerData.Archive.TopScore.ToString();

		_txPlayerLv.text = playerData.Archive.Lv.ToString();
		_txPlayerExpValue.text = playerData.Archive.Exp.ToString();
		_imPlayerExpValue.fillAmount = 0.30f;
		_ifNickname.text = playerData.Archive.Nickname;
		// The first argument 0, 1 or 2 picks copper, silver or gold. This is the same order as the
		// CurSkuType values the store handlers set.
		_cwCopper.Refresh(0, playerData.Archive.CurrencyCopper);
		_cwSilver.Refresh(1, playerData.Archive.CurrencySilver);
		_cwGold.Refresh(2, playerData.Archive.CurrencyGold);
		RefreshBtADS();
	}

	private void UIMainMenuPanel_OnBtPlayer()
	{
		Game.UIPanelMgr.ShowPanel(UIPlayerPanel.ID);
	}
	private void UIMainMenuPanel_OnBtAddCopper()
	{
		// If the store is already open, it is hidden first. CurType and CurSkuType are then set
		// before ShowPanel, so the store opens on the requested tab. The silver and gold handlers
		// differ only in the CurSkuType value.
		if (storePanel.IsShowing)
		{
			Game.UIPanelMgr.HidePanel(UIStorePanel.ID);
		}
		storePanel.CurType = UIStorePanel.Type.StorePanel;
		storePanel.CurSkuType = 0;
		Game.UIPanelMgr.ShowPanel(UIStorePanel.ID);
	}
	private void UIMainMenuPanel_OnBtAddSilver()
	{
		if (storePanel.IsShowing)
		{
			Game.UIPanelMgr.HidePanel(UIStorePanel.ID);
		}
		storePanel.CurType = UIStorePanel.Type.StorePanel;
		storePanel.CurSkuType = 1;
		Game.UIPanelMgr.ShowPanel(UIStorePanel.ID);
	}
	private void UIMainMenuPanel_OnBtAddGold()
	{
		if (storePanel.IsShowing)
		{
			Game.UIPanelMgr.HidePanel(UIStorePanel.ID);
		}
		storePanel.CurType = UIStorePanel.Type.StorePanel;
		storePanel.CurSkuType = 2;
		Game.UIPanelMgr.ShowPanel(UIStorePanel.ID);
	}
	private void UIMainMenuPanel_OnBtOptions()
	{
		Game.UIPanelMgr.ShowPanel(UIOptionsPanel.ID);
	}
	private void UIMainMenuPanel_OnBtGarage()
	{
		Game.UIPanelMgr.ShowPanel(UIGaragePanel.ID);
	}
	private void UIMainMenuPanel_OnBtNoADS()
	{
		UICommonPanel commonPanel = (UICommonPanel)Game.UIPanelMgr.GetPanel(UICommonPanel.ID);
		// The waiting dialog opens before the purchase starts, and the callback closes it whatever
		// response code comes back.
		commonPanel.ToggleWaitingDlg(true, LocalizationCfg.GetContent(4003));
		string curSkuID = "noads";
		System.Action<int, string> cb = (responseCode, skuID) =>
		{
			// Response code 0 is the success path and turns ads off. Codes 1 and 4 show a message
			// box. Any other code only closes the waiting dialog. curSkuID is fixed to "noads"
			// above, so the inner check always holds.
			if (responseCode == 0)
			{
				if (curSkuID == "noads")
				{
					playerData.ToggleADS(false);
				}
			}
			else if (responseCode == 1 || responseCode == 4)
			{
				// The message box's result is ignored, because the dialog only informs the player.
				commonPanel.ShowMessageBoxDlg1((ret) => {
					
				}, string.Empty, LocalizationCfg.GetContent(4002),
					LocalizationCfg.GetContent(2001));
			}
			commonPanel.ToggleWaitingDlg(false, string.Empty);
		};

		Core.IAPMgr.Purchase(GlobalSetting.IAP_ID, curSkuID, cb);
	}
	private void UIMainMenuPanel_OnBtDailyReward()
	{
		Game.UIPanelMgr.ShowPanel(UIDailyRewardPanel.ID);
	}
	private void UIMainMenuPanel_OnBtVideoReward()
	{
		Game.UIPanelMgr.ShowPanel(UIVideoRewardPanel.ID);
	}
	private void UIMainMenuPanel_OnBtStart()
	{
		// Every panel is hidden and the loading panel is shown before the app switches to
		// PlayState.
		Game.UIPanelMgr.HideAllPanel();
		Game.UIPanelMgr.ShowPanel(UILoadingPanel.ID);
		Game.App.ChangeState(PlayState.ID);
	}
	private void OnPlayerNicknameEndEdit(string str)
	{
		// The edited text, including an empty string, goes straight into the archive, which is
		// saved immediately under playerData.SaveKey.
		playerData.Archive.Nickname = str;
		App.SaveArchive(playerData.SaveKey, playerData.Archive);
	}
}
