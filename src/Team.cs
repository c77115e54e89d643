using UnityEngine;

/// <summary>
/// The hot-seat team a piece belongs to, and the color it is drawn in.
/// </summary>
public class Team : MonoBehaviour
{
	public int team;
	public Color color;
}
