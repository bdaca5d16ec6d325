/*
 * Keeps panels by ID, registers each one as a Model observer, and passes show, hide and per-frame
 * update calls on to them; a panel's prefab is built under the one Canvas root object on its first
 * show.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Base
{
	/// <summary>
	/// Holds every panel under the Canvas object and shows, hides and updates them by ID.
	/// </summary>
	public class UIPanelMgr
	{
		private readonly Dictionary<int, UIPanel> _panels = new Dictionary<int, UIPanel>();
		private readonly Transform _trCanvas = new GameObject("Canvas").transform;

		public void AddPanel(UIPanel panel)
		{
			_panels.Add(panel.PanelID, panel);
			// Framework.Model must already exist; a duplicate PanelID throws in Add before the
			// panel is added as an observer.
			Framework.Model.AddObserver(panel);
		}

		public UIPanel GetPanel(int id)
		{
			return _panels[id];
		}

		public void ShowPanel(int id)
		{
			_panels[id].Show(_trCanvas);
		}

		public void HidePanel(int id)
		{
			_panels[id].Hide();
		}

		public void HideAllPanel()
		{
			foreach (UIPanel panel in _panels.Values)
			{
				panel.Hide();
			}
		}

		public void Update()
		{
			foreach (UIPanel panel in _panels.Values)
			{
				if (panel.IsShowing)
				{
					panel.Update();
				}
			}
		}
	}
}
