using UnityEngine;

/// <summary>
/// Beside MissionCompleteController in each mission: brings up the mission-complete screen.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject MissionCompletePanel;

    public void Missioncomplete()
    {
        MissionCompletePanel.SetActive(true);
    }
}
