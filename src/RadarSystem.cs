using UnityEngine;

/// <summary>
/// The Player's radar; a finished mission switches it off.
/// </summary>
public class RadarSystem : MonoBehaviour
{
}
