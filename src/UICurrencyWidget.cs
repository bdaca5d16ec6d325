using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One currency on the main menu's top bar. The type (0 copper, 1 silver, 2 gold) picks its icon,
/// which is art; only the value is text.
/// </summary>
public class UICurrencyWidget
{
	private Text _txValue;

	public void Init(Transform tf)
	{
		_txValue = tf.Find("Text").GetComponent<Text>();
	}

	public void Refresh(int type, int value)
	{
		_txValue.text = value.ToString();
	}
}
