/*
 * Presses the main menu's buttons and checks which panel, store category, dialog, saved PlayerData
 * text or game state each press leads to. Each test calls Boot first, and a record written with
 * Save beforehand is what that boot reads. Purchase results are steered through
 * Core.IAPMgr.Response.
 */
using System;
using System.IO;
using Xunit;

public class MainMenuButtonsTests : GameTest
{
	private static bool Showing(int panelID)
	{
		return Game.UIPanelMgr.GetPanel(panelID).IsShowing;
	}

	[Fact]
	public void CurrencyAndStoreButtonsOpenStoreOnTheirSkuType()
	{
		Boot();
		UIStorePanel store = (UIStorePanel)Game.UIPanelMgr.GetPanel(UIStorePanel.ID);
		// The two arrays are read in step: button i must open the store on skuTypes[i]. So Gold at
		// index 2 expects 2, and BT_Store shares sku type 0 with Copper.
		string[] buttons = { "Top/Currency/Copper", "Top/Currency/Silver", "Top/Currency/Gold", "Bottom/Menu/BT_Store" };
		int[] skuTypes = { 0, 1, 2, 0 };
		for (int i = 0; i < buttons.Length; i++)
		{
			Click(MainMenu + buttons[i]);
			Assert.True(store.IsShowing);
			Assert.Equal(UIStorePanel.Type.StorePanel, store.CurType);
			Assert.Equal(skuTypes[i], store.CurSkuType);
		}
	}

	[Fact]
	public void GarageAndRewardButtonsOpenTheirPanels()
	{
		Boot();
		Click(MainMenu + "Bottom/Menu/BT_Garage");
		Click(MainMenu + "Bottom/Button-DailyReward");
		Click(MainMenu + "Bottom/Button-VideoReward");
		// A single assertion after all three clicks requires the three panels to be showing
		// together, so opening one must not hide another.
		Assert.True(Showing(UIGaragePanel.ID) && Showing(UIDailyRewardPanel.ID) && Showing(UIVideoRewardPanel.ID));
	}

	[Fact]
	public void DailyRewardBadgeShowsUntilSignedOnToday()
	{
		Boot();
		Assert.True(Shown(MainMenu + "Bottom/Button-DailyReward/Msg"));
		// A sign-on date of yesterday, formatted yyyy-MM-dd, must leave the badge up after the
		// next boot. Only today's date hides it.
		Save("PlayerData", "{\"SignOnDate\":\"" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "\"}");
		Boot();
		Assert.True(Shown(MainMenu + "Bottom/Button-DailyReward/Msg"));
		Save("PlayerData", "{\"SignOnDate\":\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\"}");
		Boot();
		Assert.False(Shown(MainMenu + "Bottom/Button-DailyReward/Msg"));
	}

	[Fact]
	public void NoAdsUnpaidShowsMessageBoxThatItsButtonCloses()
	{
		Boot();
		Click(MainMenu + "Bottom/Button-NoADS");
		Assert.False(Shown("Canvas/UICommonPanel/WaitingDlg"));
		Assert.Equal("Purchase failed", Text("Canvas/UICommonPanel/MessageBoxDlg1/Content"));
		Assert.Equal("OK", Text("Canvas/UICommonPanel/MessageBoxDlg1/BT_OK/Text"));
		Click("Canvas/UICommonPanel/MessageBoxDlg1/BT_OK");
		Assert.False(Shown("Canvas/UICommonPanel/MessageBoxDlg1"));
		Assert.True(Shown(MainMenu + "Bottom/Button-NoADS"));
	}

	[Fact]
	public void NoAdsResponseCodes()
	{
		Boot();
		// Response code 2 leaves no dialog open and keeps the button. Code 0 hides the button and
		// stores HasAds false.
		Core.IAPMgr.Response = 2;
		Click(MainMenu + "Bottom/Button-NoADS");
		Assert.False(Shown("Canvas/UICommonPanel/WaitingDlg"));
		Assert.False(Shown("Canvas/UICommonPanel/MessageBoxDlg1"));
		Assert.True(Shown(MainMenu + "Bottom/Button-NoADS"));
		Core.IAPMgr.Response = 0;
		Click(MainMenu + "Bottom/Button-NoADS");
		Assert.False(Shown("Canvas/UICommonPanel/WaitingDlg"));
		Assert.False(Shown(MainMenu + "Bottom/Button-NoADS"));
		Assert.Contains("\"HasAds\":false", Saved("PlayerData"));
	}

	[Fact]
	public void StartHidesPanelsAndEntersPlayState()
	{
		Boot();
		Click(MainMenu + "Bottom/BT_Start");
		Assert.False(Showing(UIMainMenuPanel.ID));
		Assert.True(Showing(UILoadingPanel.ID));
		Assert.IsType<PlayState>(Game.App.CurrentState);
	}

	[Fact]
	public void PlayerScreenOpensAndItsButtonsLog()
	{
		Boot();
		Click(MainMenu + "Top/BT_Player");
		// Console output is captured to compare the handlers' log lines. It is put back before the
		// assertion so that later output reaches the normal stream.
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		foreach (string button in new[] { "Return", "Player", "Coin", "Gold" })
		{
			Click("Canvas/UIPlayerPanel/BT_" + button);
		}
		Console.SetOut(stdout);
		// Trimming and turning newlines into spaces joins the four logged lines, which must appear
		// in click order.
		Assert.Equal("UIPlayerPanel.OnBtReturn UIPlayerPanel.OnBtPlayer UIPlayerPanel.OnBtCoin UIPlayerPanel.OnBtGold", log.ToString().Trim().Replace(Environment.NewLine, " "));
	}
}
