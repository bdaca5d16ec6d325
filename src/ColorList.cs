using UnityEngine;

/// <summary>
/// Colours a panel picks from, set in the prefab.
/// </summary>
public class ColorList : MonoBehaviour
{
}
