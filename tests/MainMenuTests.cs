/*
 * Checks what the main menu shows after a boot: its state, the saved player's numbers, nickname
 * and car, and its reaction to direct model changes. Records are written with Save before Boot,
 * and a change made in one boot is checked again after the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Each test replaces the PAINT and HADS markers. For example, Replace("PAINT",
	/// "0").Replace("HADS", "1") yields PaintColorIndex 0 with PaintColorHads [1].
	/// </summary>
	private const string Player = "{\"TopScore\":120,\"Lv\":3,\"Exp\":40,\"Nickname\":\"Ann\",\"CurrencyCopper\":10,\"CurrencySilver\":20,\"CurrencyGold\":30,"
		+ "\"CurrentCarAssetID\":2,\"CarArchives\":[{\"AssetID\":2,\"PaintColorIndex\":PAINT,\"PaintColorHads\":[HADS]}]}";

	[Fact]
	public void BootShowsMainMenuInMenuState()
	{
		Boot();
		Assert.True(Game.UIPanelMgr.GetPanel(UIMainMenuPanel.ID).IsShowing);
		Assert.IsType<MenuState>(Game.App.CurrentState);
		Assert.Equal("Racing", Text(MainMenu + "Top/Title/Text"));
	}

	[Fact]
	public void ShowsSavedPlayerAndCar()
	{
		Save("PlayerData", Player.Replace("PAINT", "0").Replace("HADS", "1"));
		Boot();
		Assert.Equal("Top Score", Text(MainMenu + "Top/TopScore/Text"));
		Assert.Equal("Start", Text(MainMenu + "Bottom/BT_Start/Text"));
		Assert.Equal("120", Text(MainMenu + "Top/TopScore/Text-Value"));
		Assert.Equal("3", Text(MainMenu + "Top/BT_Player/Level/TX_Value"));
		Assert.Equal("40", Text(MainMenu + "Top/BT_Player/Exp/TX_Value"));
		Assert.Equal("Ann", Get<InputField>(MainMenu + "Top/Nickname/InputField").text);
		Assert.Equal("10 20 30", Text(MainMenu + "Top/Currency/Copper/Text") + " " + Text(MainMenu + "Top/Currency/Silver/Text") + " " + Text(MainMenu + "Top/Currency/Gold/Text"));
		Assert.True(Shown("Car2"));
		MenuState menuState = (MenuState)Game.App.GetState(MenuState.ID);
		Assert.Equal(MenuState.Status.MainMenu, menuState.CurrentStatus);
		Assert.Equal(315f, menuState.PlayerCamera.Cp.DesiredPivotRotationY);
	}

	[Fact]
	public void NicknameIsSavedAndShownOnNextStart()
	{
		Boot();
		InputField nickname = Get<InputField>(MainMenu + "Top/Nickname/InputField");
		nickname.text = "Bo";
		// Assigning InputField.text does not raise onEndEdit, so the event is invoked directly for
		// the menu to store the name.
		nickname.onEndEdit.Invoke("Bo");
		Assert.Contains("\"Nickname\":\"Bo\"", Saved("PlayerData"));
		Boot();
		Assert.Equal("Bo", Get<InputField>(MainMenu + "Top/Nickname/InputField").text);
	}

	[Fact]
	public void PlayerDataChangeRefreshesShowingMenu()
	{
		Boot();
		PlayerData playerData = (PlayerData)Base.Framework.Model.GetData(PlayerData.ID);
		// The live model is changed without any click, and the menu already showing must pick up
		// both the new gold value and the hidden NoADS button.
		playerData.Archive.CurrencyGold = 99;
		playerData.ToggleADS(false);
		Assert.Equal("99", Text(MainMenu + "Top/Currency/Gold/Text"));
		Assert.False(Shown(MainMenu + "Bottom/Button-NoADS"));
	}

	[Fact]
	public void UnownedPaintMovesToFirstOwnedOne()
	{
		// With index 2 and entries 1,0,0, the index is expected to move to 0, the first entry that
		// is 1. With 0,0,0 no entry is 1 and index 2 is kept.
		Save("PlayerData", Player.Replace("PAINT", "2").Replace("HADS", "1,0,0"));
		Boot();
		Assert.Equal(0, ((CarData)Base.Framework.Model.GetData(CarData.ID)).Archive.PaintColorIndex);
		Save("PlayerData", Player.Replace("PAINT", "2").Replace("HADS", "0,0,0"));
		Boot();
		Assert.Equal(2, ((CarData)Base.Framework.Model.GetData(CarData.ID)).Archive.PaintColorIndex);
	}
}
