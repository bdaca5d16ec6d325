using UnityEngine;
using Base;

/// <summary>
/// The menu: shows the main menu and the current car model under the menu camera.
/// </summary>
public class MenuState : State
{
	public static int ID = 1;

	public enum Status
	{
		MainMenu,
	}

	public Status CurrentStatus;
	public PlayerCamera PlayerCamera = new GameObject("PlayerCamera").AddComponent<PlayerCamera>();

	private GameObject _objCarModel;

	public MenuState() : base(ID)
	{
	}

	public override void OnEnter()
	{
		Game.UIPanelMgr.ShowPanel(UIMainMenuPanel.ID);
	}

	public void SwitchCarModel(CarArchive archive, System.Action onDone)
	{
		if (_objCarModel != null)
		{
			Object.Destroy(_objCarModel);
		}
		_objCarModel = Object.Instantiate(Resources.Load<GameObject>("Car/" + CarCfg.GetCfg(archive.AssetID).Prefab), null);
		onDone();
	}
}
