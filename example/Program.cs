// Unity's part and no more: starts the game's start class, then reads one command per line from
// standard input and runs one frame after each:
//   click PATH | toggle PATH on|off | slide PATH VALUE | type PATH TEXT | show
// PATH runs from a scene root, e.g. Canvas/UIMainMenuPanel/Bottom/BT_Start.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameObject game = new GameObject("Game");
game.AddComponent<Game>();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2);
	string rest = words.Length > 1 ? words[1] : "";
	// Toggle and slide end in their value; a path may hold spaces, the typed path doesn't.
	int cut = words[0] == "type" ? rest.IndexOf(' ') : rest.LastIndexOf(' ');
	string path = words[0] == "click" || cut < 0 ? rest : rest.Substring(0, cut);
	string value = words[0] == "click" || cut < 0 ? "" : rest.Substring(cut + 1);
	GameObject target = words[0] == "show" ? null : GameObject.Find(path);
	if (words[0] == "show")
	{
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			Show(root.transform, root.name);
		}
	}
	else if (target == null)
	{
		Console.WriteLine("no object: " + path);
	}
	else if (words[0] == "click")
	{
		target.GetComponent<Button>().onClick.Invoke();
	}
	else if (words[0] == "toggle")
	{
		target.GetComponent<Toggle>().isOn = value == "on";
	}
	else if (words[0] == "slide")
	{
		target.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
	}
	else if (words[0] == "type")
	{
		InputField inputField = target.GetComponent<InputField>();
		inputField.text = value;
		inputField.onEndEdit.Invoke(value);
	}
	game.SendMessage("Update");
}

static void Show(Transform tf, string path)
{
	if (!tf.gameObject.activeSelf)
	{
		return;
	}
	string line = path;
	if (tf.GetComponent<Text>() != null)
	{
		line += ": " + tf.GetComponent<Text>().text;
	}
	if (tf.GetComponent<InputField>() != null)
	{
		line += ": " + tf.GetComponent<InputField>().text;
	}
	if (tf.GetComponent<Toggle>() != null)
	{
		line += tf.GetComponent<Toggle>().isOn ? ": on" : ": off";
	}
	if (tf.GetComponent<Slider>() != null)
	{
		line += ": " + tf.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
	}
	if (tf.GetComponent<Image>() != null)
	{
		line += ": " + tf.GetComponent<Image>().fillAmount.ToString(CultureInfo.InvariantCulture);
	}
	if (tf.GetComponent<AudioSource>() != null)
	{
		line += ": mute " + tf.GetComponent<AudioSource>().mute + ", volume " + tf.GetComponent<AudioSource>().volume.ToString(CultureInfo.InvariantCulture);
	}
	Console.WriteLine(line);
	foreach (Transform child in tf)
	{
		Show(child, path + "/" + child.gameObject.name);
	}
}
