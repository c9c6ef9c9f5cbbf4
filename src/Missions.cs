/*
 * Runs the mission select screen: Start hides lock overlays up to the saved Unlockedmissions
 * level, and LoadLevel starts an asynchronous scene load only when that level allows the chosen
 * mission. OnGUI then reads the stored AsyncOperation each frame to fill the percentage text and
 * the loading bar. Escape or back returns to the store scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Missions : MonoBehaviour 
{
	AsyncOperation loadOperation;
	public Text Loadingtext;
	public Image LoadingBar;
	public GameObject Lock1a,Lock2,Lock2a,Lock3,Lock4;
    public AudioClip click;
	void Start () 
	{
        // check starts false so that the first button press on this screen can start a load.
        check = false;
        // Unlockedmissions defaults to 1 here, so a new player keeps every lock; each higher level
        // hides one more overlay, and a value outside 2 to 6 hides none.
        if (PlayerPrefs.GetInt("Unlockedmissions", 1) == 6)
        {
            Lock1a.SetActive(false);
            Lock2a.SetActive(false);
            Lock2.SetActive(false);
            Lock3.SetActive(false);
            Lock4.SetActive(false);

        }
       else if (PlayerPrefs.GetInt("Unlockedmissions", 1) == 5)
		{
			Lock1a.SetActive(false);
			Lock2a.SetActive(false);
			Lock2.SetActive(false);
			Lock3.SetActive(false);
			
		}
       else if (PlayerPrefs.GetInt("Unlockedmissions", 1) == 4)
       {
           Lock1a.SetActive(false);
           Lock2a.SetActive(false);
           Lock2.SetActive(false);
       }
       else if (PlayerPrefs.GetInt("Unlockedmissions", 1) == 3)
       {
           Lock2a.SetActive(false);
           Lock1a.SetActive(false);
       }
       else if (PlayerPrefs.GetInt("Unlockedmissions", 1) == 2)
       {
           Lock1a.SetActive(false);
       }
	}
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
            }
         
             // Escape leaves for the store scene with a click but without the interstitial that
             // back shows.
             Application.LoadLevel("storeScene2");
            
		}
	
	}

    public void back()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        // back shows an interstitial before loading the store scene.
        AdsManager.Instance.ShowInterstitail();
        Application.LoadLevel("storeScene2");
    }

    public bool check;
    public void LoadLevel(string name)
    {
        // check lets only the first button press start a load, so double taps cannot start two
        // scene loads; a press on a locked mission loads nothing and leaves it clear.
        if (!check)
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
            }

            // Each mission needs Unlockedmissions to reach a set level; for example, scene4 needs
            // 3 or more. Here a missing key reads as 0, and a locked choice starts no load.
            if (name == "GamePlay4" && PlayerPrefs.GetInt("Unlockedmissions", 0) >= 2)
            {
                loadOperation = Application.LoadLevelAsync(name);
                // Load is an iterator that is not started as a coroutine, so this call runs none
                // of its body; progress is shown from loadOperation in OnGUI instead.
                Load();
            }
            else if (name == "scene4" && PlayerPrefs.GetInt("Unlockedmissions", 0) >= 3)
            {
                loadOperation = Application.LoadLevelAsync(name);
                Load();
            }
            else if (name == "scene2" && PlayerPrefs.GetInt("Unlockedmissions", 0) >= 4)
            {
                loadOperation = Application.LoadLevelAsync(name);
                Load();
            }
            else if (name == "scene3" && PlayerPrefs.GetInt("Unlockedmissions", 0) >= 5)
            {
                loadOperation = Application.LoadLevelAsync(name);
                Load();
            }
            else if (name == "GamePlay3" && PlayerPrefs.GetInt("Unlockedmissions", 0) >= 6)
            {
                loadOperation = Application.LoadLevelAsync(name);
                Load();
            }
				// GamePlay1 has no unlock check and always loads.
				if(name=="GamePlay1")
				{
					loadOperation=Application.LoadLevelAsync(name);
					Load();
				}
				check=loadOperation!=null;
			}
	}

	IEnumerator Load()
	{

		yield	return loadOperation;

	}

	void OnGUI()
	{
		if(loadOperation!=null)
		{
				// Progress runs from 0 to 1, so 0.45 becomes 45, shows 45% and scales the bar to
				// 0.45 of its width on x.
				int percent = (int)(loadOperation.progress*100);
				Loadingtext.text	=""+percent+"%";
				LoadingBar.rectTransform.localScale=new Vector3(percent/100f,LoadingBar.rectTransform.localScale.y,LoadingBar.rectTransform.localScale.y);
		}

	}
}
