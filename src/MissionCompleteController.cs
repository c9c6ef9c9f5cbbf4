/*
 * Tracks the remaining enemies, the objects tagged cub, and finishes the mission when none are
 * left. Start records the starting count, and Update recounts every frame and shows
 * remaining/total. At zero, it calls Pause.Missioncomplete on the same object, disables the
 * player's RadarSystem and raises the saved Unlockedmissions for the current scene, never lowering
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
public class MissionCompleteController : MonoBehaviour 
{
	public GameObject[] Enemies;
	public int TotalEnemies,CurrentEnemies=0;
	public Text Targetcounter;
    public static bool PlayRateChk = false;
    bool completed;
	void Start () 
	{
        PlayRateChk = true;
		Enemies=GameObject.FindGameObjectsWithTag("cub");
		TotalEnemies=Enemies.Length;
    }
	void Update () 
	{
		Enemies=GameObject.FindGameObjectsWithTag("cub");
		CurrentEnemies=Enemies.Length;

		// Raises the total if more enemies appear later, so the counter never shows more remaining
		// than total; 7 found against 5 makes it 7/7.
		if(CurrentEnemies>TotalEnemies)
		{ 
			TotalEnemies=CurrentEnemies;
				}
		Targetcounter.text=CurrentEnemies+"/"+TotalEnemies;
		// completed makes completion and unlocking run only once, though Update keeps running.
		if(CurrentEnemies==0&&!completed)
		{
			gameObject.GetComponent<Pause>().Missioncomplete();
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled=false;
            if (Application.loadedLevelName == "GamePlay1" && PlayerPrefs.GetInt("Unlockedmissions")<2)
            {
                PlayerPrefs.SetInt("Unlockedmissions", 2);
            }
            if (Application.loadedLevelName == "GamePlay4" && PlayerPrefs.GetInt("Unlockedmissions")<3)
            {
                PlayerPrefs.SetInt("Unlockedmissions", 3);
            }
            else if (Application.loadedLevelName == "scene4" && PlayerPrefs.GetInt("Unlockedmissions")<4)
            {
                PlayerPrefs.SetInt("Unlockedmissions", 4);
            }
            else if (Application.loadedLevelName == "scene2" && PlayerPrefs.GetInt("Unlockedmissions")<5)
            {
                PlayerPrefs.SetInt("Unlockedmissions", 5);
            }
			else if (Application.loadedLevelName == "scene3" && PlayerPrefs.GetInt("Unlockedmissions")<6)
			{
				PlayerPrefs.SetInt("Unlockedmissions", 6);
			}
			completed=true;
			}
		
		
	
	}
}
