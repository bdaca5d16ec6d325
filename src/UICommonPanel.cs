using UnityEngine;
using UnityEngine.UI;
using Base;

/// <summary>
/// Dialogs any screen can open: a waiting dialog and a message box with one button.
/// </summary>
public class UICommonPanel : UIPanel
{
	public static int ID = 903184726;

	private GameObject _objWaitingDlg;
	private Text _txWaitingDlg;
	private GameObject _objMessageBoxDlg1;
	private Text _txMessageBoxDlg1Title;
	private Text _txMessageBoxDlg1Content;
	private Text _txMessageBoxDlg1Button;
	private System.Action<int> _onMessageBoxDlg1Close;

	public UICommonPanel() : base(ID, "UICommonPanel")
	{
	}

	protected override void OnAdd()
	{
		_objWaitingDlg = PanelObj.Find("WaitingDlg").gameObject;
		_txWaitingDlg = PanelObj.Find("WaitingDlg/Text").GetComponent<Text>();
		_objMessageBoxDlg1 = PanelObj.Find("MessageBoxDlg1").gameObject;
		_txMessageBoxDlg1Title = PanelObj.Find("MessageBoxDlg1/Title").GetComponent<Text>();
		_txMessageBoxDlg1Content = PanelObj.Find("MessageBoxDlg1/Content").GetComponent<Text>();
		_txMessageBoxDlg1Button = PanelObj.Find("MessageBoxDlg1/BT_OK/Text").GetComponent<Text>();
		PanelObj.Find("MessageBoxDlg1/BT_OK").GetComponent<Button>().onClick.AddListener(UICommonPanel_OnBtOK);
		// Both dialogs start hidden; each shows only when asked for.
		_objWaitingDlg.SetActive(false);
		_objMessageBoxDlg1.SetActive(false);
	}

	public void ToggleWaitingDlg(bool show, string text)
	{
		// The panel is shown first, so the dialog is on screen.
		Game.UIPanelMgr.ShowPanel(ID);
		_txWaitingDlg.text = text;
		_objWaitingDlg.SetActive(show);
	}

	public void ShowMessageBoxDlg1(System.Action<int> onClose, string title, string content, string buttonText)
	{
		Game.UIPanelMgr.ShowPanel(ID);
		_onMessageBoxDlg1Close = onClose;
		_txMessageBoxDlg1Title.text = title;
		_txMessageBoxDlg1Content.text = content;
		_txMessageBoxDlg1Button.text = buttonText;
		_objMessageBoxDlg1.SetActive(true);
	}

	private void UICommonPanel_OnBtOK()
	{
		_objMessageBoxDlg1.SetActive(false);
		_onMessageBoxDlg1Close(0);
	}
}
