using System.Collections.Generic;

namespace Base
{
	/// <summary>
	/// Where the panels reach the Model.
	/// </summary>
	public static class Framework
	{
		public static Model Model;
	}

	/// <summary>
	/// Holds the data objects by ID and tells the panels that observe one when it changes.
	/// </summary>
	public class Model
	{
		private readonly Dictionary<int, Data> _datas = new Dictionary<int, Data>();
		private readonly List<UIPanel> _observers = new List<UIPanel>();

		public void AddData(Data data)
		{
			_datas.Add(data.DataID, data);
		}

		public Data GetData(int id)
		{
			return _datas[id];
		}

		public void AddObserver(UIPanel panel)
		{
			_observers.Add(panel);
		}

		public void Notify(int dataID)
		{
			foreach (UIPanel panel in _observers)
			{
				if (panel.ObserveDataIDs().Contains(dataID))
				{
					panel.OnNotified(dataID);
				}
			}
		}
	}

	/// <summary>
	/// A piece of game data; Notify tells its observers that it changed.
	/// </summary>
	public class Data
	{
		public readonly int DataID;

		public Data(int id)
		{
			DataID = id;
		}

		public void Notify()
		{
			Framework.Model.Notify(DataID);
		}
	}
}
