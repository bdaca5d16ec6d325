using UnityEngine;
using System.Collections.Generic;
using Base;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Player screen whose buttons only write a log line and change no state.
/// </summary>
public class UIPlayerPanel : UIPanel
{
	public static int ID = 646607830;

    public UIPlayerPanel() : base(ID, "UIPlayerPanel")
    {
    }

    public override List<int> ObserveDataIDs()
    {
        // Observes whatever the base class observes and adds nothing of its own.
        return base.ObserveDataIDs();
    }

    protected override void OnAdd() 
    {
        Transform _trReturn = PanelObj.Find("BT_Return");
        _trReturn.GetComponent<Button>().onClick.AddListener(this.OnBtReturn);

        Transform _trPlayer = PanelObj.Find("BT_Player");
        _trPlayer.GetComponent<Button>().onClick.AddListener(this.OnBtPlayer);

        Transform _trCoin = PanelObj.Find("BT_Coin");
        _trCoin.GetComponent<Button>().onClick.AddListener(this.OnBtCoin);

        Transform _trGold = PanelObj.Find("BT_Gold");
        _trGold.GetComponent<Button>().onClick.AddListener(this.OnBtGold);
    }

    /// <summary>
    /// Overridden with an empty body, so this panel does no per-frame work.
    /// </summary>
    public override void Update() 
	{

	}

    private void OnBtReturn()
    {
        Debug.Log("UIPlayerPanel.OnBtReturn");
    }

    private void OnBtPlayer()
    {
        Debug.Log("UIPlayerPanel.OnBtPlayer");
    }

    private void OnBtCoin()
    {
        Debug.Log("UIPlayerPanel.OnBtCoin");
    }

    private void OnBtGold()
    {
        Debug.Log("UIPlayerPanel.OnBtGold");
    }

}
