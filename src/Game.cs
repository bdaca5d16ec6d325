using UnityEngine;
using Base;
using Base.App;

/// <summary>
/// The start, as Unity's boot scene carries it: builds the data, the states and every panel,
/// applies the stored settings and enters the main menu. Each Awake builds fresh state.
/// </summary>
public class Game : MonoBehaviour
{
	public static App App;
	public static UIPanelMgr UIPanelMgr;

	private void Awake()
	{
		// LocalData comes first: it sets the language the panels read.
		Framework.Model = new Model();
		Framework.Model.AddData(new LocalData());
		Framework.Model.AddData(new PlayerData());
		Framework.Model.AddData(new CarData());

		App = new App();
		App.AddState(new MenuState());
		App.AddState(new PlayState());

		UIPanelMgr = new UIPanelMgr();
		UIPanelMgr.AddPanel(new UIMainMenuPanel());
		UIPanelMgr.AddPanel(new UIOptionsPanel());
		UIPanelMgr.AddPanel(new UIPlayerPanel());
		UIPanelMgr.AddPanel(new UIStorePanel());
		UIPanelMgr.AddPanel(new UIGaragePanel());
		UIPanelMgr.AddPanel(new UIDailyRewardPanel());
		UIPanelMgr.AddPanel(new UIVideoRewardPanel());
		UIPanelMgr.AddPanel(new UILoadingPanel());
		UIPanelMgr.AddPanel(new UICommonPanel());

		App.OnRefreshAudio();
		App.OnRefreshGraphic();
		App.ChangeState(MenuState.ID);
	}

	private void Update()
	{
		UIPanelMgr.Update();
	}
}
