/*
 * A player screen panel that wires four buttons (return, player, coin and gold) to handlers that
 * only write their name to the Unity log.
 */
using UnityEngine;
using System.Collections.Generic;
using Base;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPlayerPanel : UIPanel
{
	public static int ID = 646607830;

    public UIPlayerPanel() : base(ID, "UIPlayerPanel")
    {
    }

    /// <summary>
    /// Observes whatever the base UIPanel observes; nothing is added here.
    /// </summary>
    public override List<int> ObserveDataIDs()
    {
        return base.ObserveDataIDs();
    }

    protected override void OnAdd() 
    {
        // Each button is found by its child name under PanelObj; a missing child makes this setup
        // fail.
        PanelObj.Find("BT_Return").GetComponent<Button>().onClick.AddListener(this.OnBtReturn);

        PanelObj.Find("BT_Player").GetComponent<Button>().onClick.AddListener(this.OnBtPlayer);

        PanelObj.Find("BT_Coin").GetComponent<Button>().onClick.AddListener(this.OnBtCoin);

        PanelObj.Find("BT_Gold").GetComponent<Button>().onClick.AddListener(this.OnBtGold);
    }

    /// <summary>
    /// The per-frame hook is left empty.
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
