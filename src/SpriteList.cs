using UnityEngine;

/// <summary>
/// Sprites a panel picks from; the sprites are art, set in the prefab.
/// </summary>
public class SpriteList : MonoBehaviour
{
}
