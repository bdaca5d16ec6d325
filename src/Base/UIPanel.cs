using UnityEngine;
using System.Collections.Generic;

namespace Base
{
	/// <summary>
	/// A screen built from its prefab UI/<name> on first show. UIPanelMgr shows and hides it; the
	/// Model notifies it of the data IDs it observes.
	/// </summary>
	public class UIPanel
	{
		public readonly int PanelID;
		public readonly string PanelName;

		public Transform PanelObj { get; private set; }
		public bool IsShowing { get; private set; }

		public UIPanel(int id, string name)
		{
			PanelID = id;
			PanelName = name;
		}

		public virtual List<int> ObserveDataIDs()
		{
			return new List<int>();
		}

		public virtual void OnNotified(int dataID)
		{
		}

		protected virtual void OnAdd()
		{
		}

		protected virtual void OnShow()
		{
		}

		public virtual void Update()
		{
		}

		// OnShow runs on every show, also when already showing, so a panel can refresh itself.
		internal void Show(Transform canvas)
		{
			if (PanelObj == null)
			{
				PanelObj = Object.Instantiate(Resources.Load<GameObject>("UI/" + PanelName), canvas).transform;
				OnAdd();
			}
			PanelObj.gameObject.SetActive(true);
			IsShowing = true;
			OnShow();
		}

		internal void Hide()
		{
			if (PanelObj != null)
			{
				PanelObj.gameObject.SetActive(false);
			}
			IsShowing = false;
		}
	}
}
