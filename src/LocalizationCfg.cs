using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI texts from Config/LocalizationCfg: one line per ID, the ID and its text in each language of
/// Key, in that order, tab-separated.
/// </summary>
public static class LocalizationCfg
{
	public enum Key
	{
		English,
		Simplified_Chinese,
		Traditional_Chinese,
	}

	public static Key CurrentLanguage;

	private static Dictionary<int, string[]> _contents;

	public static string GetContent(int id)
	{
		if (_contents == null)
		{
			_contents = new Dictionary<int, string[]>();
			foreach (string line in Resources.Load<TextAsset>("Config/LocalizationCfg").text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] cols = line.TrimEnd('\r').Split('\t');
				_contents[int.Parse(cols[0])] = cols;
			}
		}
		return _contents[id][1 + (int)CurrentLanguage];
	}
}
