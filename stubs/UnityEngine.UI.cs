// Stand-in for Unity's UI package (UnityEngine.UI): the controls' values and events only, nothing
// is drawn. As in Unity, setting Slider.value or Toggle.isOn from code calls the onValueChanged
// listeners when the value changes.
using System;

namespace UnityEngine.UI
{
	public class UnityEvent
	{
		private Action _listeners;

		public void AddListener(Action listener)
		{
			_listeners += listener;
		}

		public void Invoke()
		{
			_listeners?.Invoke();
		}
	}

	public class UnityEvent<T>
	{
		private Action<T> _listeners;

		public void AddListener(Action<T> listener)
		{
			_listeners += listener;
		}

		public void Invoke(T value)
		{
			_listeners?.Invoke(value);
		}
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class InputField : MonoBehaviour
	{
		public string text = "";
		public UnityEvent<string> onEndEdit = new UnityEvent<string>();
	}

	public class Slider : MonoBehaviour
	{
		private float _value;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get { return _value; }
			set
			{
				if (_value != value)
				{
					_value = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	public class Toggle : MonoBehaviour
	{
		private bool _isOn;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn != value)
				{
					_isOn = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}
}
