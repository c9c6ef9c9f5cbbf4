/*
 * Drives the main menu by letting the player step through a helicopter showcase. Stepping turns
 * off the current model and turns on the next, skipping models whose PlayerPrefs unlock flag is
 * not 1. Before loading the store or upgrade scene, it saves the choice as HeliNum (1 to 5).
 * PlayerPrefs is the shared state: the sound and manualcalib toggles persist there, and each
 * click-playing handler reads sound before playing its click. Update copies the cash value into
 * the label every frame, and Escape toggles a quit dialog that shows a video ad when it opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// currentheli is the selected, visible showcase model; Next and Previous swap it by name, and
    /// play, Store and Upgrade map its name to HeliNum.
    /// </summary>
    public GameObject currentheli, MenuBar , Appache, Tiger, Cobra, Havoc, Mi17;

    public Text dollars;
    public GameObject quitdialog;
    public GameObject Videodialog;
	public GameObject Menu;
    public GameObject SettingDialauge;
    /// <summary>
    /// Tracks whether the quit dialog is open so each Escape press flips it; Dissmissquit clears it
    /// so the next Escape opens the dialog again.
    /// </summary>
    private bool quitDialogShown;
    public Button soundButton,calliberationButton;
    
    /// <summary>
    /// S_on and S_off are shared by the sound and calibration buttons to show each toggle's state.
    /// </summary>
    public Sprite S_on, S_off;

    void Awake()
    {
                // A missing manualcalib key reads as 0, so calibration shows as on until
                // Calliberation stores 1.
                if (PlayerPrefs.GetInt("manualcalib") == 0)
               calliberationButton.image.sprite = S_on;
        else
            calliberationButton.image.sprite = S_off;
        // Sound defaults to 1 (on); when it is saved as 0, the objects named FighterAI and Mi24
        // are silenced at load, each only if it is found.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            soundButton.image.sprite = S_on;
        }
        else if (PlayerPrefs.GetInt("sound", 1) == 0)
        {
            soundButton.image.sprite = S_off;
            if (GameObject.Find("FighterAI"))
            {
                GameObject.Find("FighterAI").audio.Stop();
            }

            if (GameObject.Find("Mi24"))
            {
                GameObject.Find("Mi24").audio.Stop();
            }
        }
    }

    void Start()
    {
        AdsManager.Instance.showBanner();
        quitDialogShown = false;
        // The Player-tagged object becomes the starting selection that Next, Previous and the
        // scene buttons read by name.
        currentheli = GameObject.FindGameObjectWithTag("Player");

 		dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();
    }

    void Update()
    {
        // Rereads cash every frame, so a value changed elsewhere shows up without any extra call.
        dollars.text = PlayerPrefs.GetInt("cash", 0).ToString();

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape is ignored while the settings dialog is open, so the quit dialog cannot open
            // on top of it.
            if (!SettingDialauge.activeInHierarchy)
            {
                quitDialogShown = !quitDialogShown;
                if (quitDialogShown)
                {
                    // The Heyzap video ad is tried first and the Unity Ads video only as a
                    // fallback; if neither is ready, no ad shows, but the dialog still opens.
                    if (Heyzap.HZVideoAd.IsAvailable())
                    {
                        Heyzap.HZVideoAd.Show();
                    }
                    else if (Advertisement.IsReady())
                    {
                        ShowOptions options = new ShowOptions();
                        // Every result ends the same way; the callback takes no action for any
                        // outcome.
                        options.resultCallback = result =>
                        {
                            switch (result)
                            {
                                case ShowResult.Finished:
                                    break;
                                case ShowResult.Skipped:
                                    break;
                                case ShowResult.Failed:
                                    break;
                            }
                        };
                        Advertisement.Show(null, options);
                    }
                    quitdialog.SetActive(true);
                    MenuBar.SetActive(false);
                }
                else
                {
                    quitdialog.SetActive(false);
                    MenuBar.SetActive(true);
                }
            }
        }
    }

    public AudioClip click;
    /// <summary>
    /// Shows an interstitial, then saves the selection and loads the store scene; the interstitial
    /// is the only difference from Store.
    /// </summary>
    public void play()
    {
        AdsManager.Instance.ShowInterstitail();
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        // Maps the selected model's name to HeliNum 1 to 5. Names are compared case-sensitively,
        // and a name outside the five leaves the earlier saved HeliNum in place.
        if (currentheli.name == "Gunship")
        {
            PlayerPrefs.SetInt("HeliNum", 1);
        }
        else if (currentheli.name == "Tiger")
        {
            PlayerPrefs.SetInt("HeliNum", 2);
        }
        else if (currentheli.name == "Cobra")
        {
            PlayerPrefs.SetInt("HeliNum", 3);
        }
        else if (currentheli.name == "havoc")
        {
            PlayerPrefs.SetInt("HeliNum", 4);
        }
        else if (currentheli.name == "mi17showcase")
        {
            PlayerPrefs.SetInt("HeliNum", 5);
        }
        // The load is asynchronous, so the menu keeps running until the scene switches.
        Application.LoadLevelAsync("storeScene2");
    }

    public void Store()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (currentheli.name == "Gunship")
        {
            PlayerPrefs.SetInt("HeliNum", 1);
        }
        else if (currentheli.name == "Tiger")
        {
            PlayerPrefs.SetInt("HeliNum", 2);
        }
        else if (currentheli.name == "Cobra")
        {
            PlayerPrefs.SetInt("HeliNum", 3);
        }
        else if (currentheli.name == "havoc")
        {
            PlayerPrefs.SetInt("HeliNum", 4);

        }
        else if (currentheli.name == "mi17showcase")
        {
            PlayerPrefs.SetInt("HeliNum", 5);

        }
        Application.LoadLevelAsync("storeScene2");
    }

    /// <summary>
    /// Steps forward through Gunship, Tiger, Cobra, havoc and mi17showcase, then to Appache,
    /// skipping any model whose stat key is not 1. The first matching branch wins: from Tiger with
    /// Cobrastat 0 and Havocstat 1, the Cobra branch fails and Havoc is selected. From Gunship with
    /// no stat at 1, no branch matches and the selection stays.
    /// </summary>
    public void Next()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("tigerstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Tiger.SetActive(true);
            currentheli = Tiger;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Cobrastat", 0) == 1)
        {
            currentheli.SetActive(false);
            Cobra.SetActive(true);
            currentheli = Cobra;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Havocstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Havoc.SetActive(true);
            currentheli = Havoc;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Mi17stat", 0) == 1)
        {
            currentheli.SetActive(false);
            Mi17.SetActive(true);
            currentheli = Mi17;
        }
        else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt("Cobrastat", 0) == 1)
        {
            currentheli.SetActive(false);
            Cobra.SetActive(true);
            currentheli = Cobra;
        }
        else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt("Havocstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Havoc.SetActive(true);
            currentheli = Havoc;
        }
        else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt("Mi17stat", 0) == 1)
        {
            currentheli.SetActive(false);
            Mi17.SetActive(true);
            currentheli = Mi17;
        }
        else if (currentheli.name == "Tiger" && PlayerPrefs.GetInt("Mi17stat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt("Havocstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Havoc.SetActive(true);
            currentheli = Havoc;
        }
        else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt("Mi17stat", 0) == 1)
        {
            currentheli.SetActive(false);
            Mi17.SetActive(true);
            currentheli = Mi17;
        }
        else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt("Mi17stat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "havoc" && PlayerPrefs.GetInt("Mi17stat", 0) == 1)
        {
            currentheli.SetActive(false);
            Mi17.SetActive(true);
            currentheli = Mi17;
        }
        else if (currentheli.name == "havoc" && PlayerPrefs.GetInt("Mi17stat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "mi17showcase")
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
    }

    /// <summary>
    /// Walks the same order backwards, trying the nearest earlier unlocked model first. From
    /// mi17showcase with Havocstat 0 and Cobrastat 1, the Havoc branch fails and Cobra is chosen;
    /// with all stats at 0, it falls back to Appache.
    /// </summary>
    public void Previous()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Mi17stat", 0) == 1)
        {
            currentheli.SetActive(false);
            Mi17.SetActive(true);
            currentheli = Mi17;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Havocstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Havoc.SetActive(true);
            currentheli = Havoc;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("Cobrastat", 0) == 1)
        {
            currentheli.SetActive(false);
            Cobra.SetActive(true);
            currentheli = Cobra;
        }
        else if (currentheli.name == "Gunship" && PlayerPrefs.GetInt("tigerstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Tiger.SetActive(true);
            currentheli = Tiger;
        }
        else if (currentheli.name == "Tiger")
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt("tigerstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Tiger.SetActive(true);
            currentheli = Tiger;
        }
        else if (currentheli.name == "Cobra" && PlayerPrefs.GetInt("tigerstat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "havoc" && PlayerPrefs.GetInt("Cobrastat", 0) == 1)
        {
            currentheli.SetActive(false);
            Cobra.SetActive(true);
            currentheli = Cobra;
        }
        else if (currentheli.name == "havoc" && PlayerPrefs.GetInt("tigerstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Tiger.SetActive(true);
            currentheli = Tiger;
        }
        else if (currentheli.name == "havoc" && PlayerPrefs.GetInt("tigerstat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
        else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt("Havocstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Havoc.SetActive(true);
            currentheli = Havoc;
        }
        else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt("Cobrastat", 0) == 1)
        {
            currentheli.SetActive(false);
            Cobra.SetActive(true);
            currentheli = Cobra;
        }
        else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt("tigerstat", 0) == 1)
        {
            currentheli.SetActive(false);
            Tiger.SetActive(true);
            currentheli = Tiger;
        }
        else if (currentheli.name == "mi17showcase" && PlayerPrefs.GetInt("tigerstat", 0) == 0)
        {
            currentheli.SetActive(false);
            Appache.SetActive(true);
            currentheli = Appache;
        }
    }

    /// <summary>
    /// Upgrade sets this static to MainMenu before leaving, so code in the next scene can read
    /// which scene opened it; being static, it keeps its value across the scene load.
    /// </summary>
    public static string PreviousScene;
    public GameObject PreviousButton, nextButton;
    public void Upgrade()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (currentheli.name == "Gunship")
        {
            PlayerPrefs.SetInt("HeliNum", 1);
        }
        else if (currentheli.name == "Tiger")
        {
            PlayerPrefs.SetInt("HeliNum", 2);
        }
        else if (currentheli.name == "Cobra")
        {
            PlayerPrefs.SetInt("HeliNum", 3);
        }
        else if (currentheli.name == "havoc")
        {
            PlayerPrefs.SetInt("HeliNum", 4);
        }
        else if (currentheli.name == "mi17showcase")
        {
            PlayerPrefs.SetInt("HeliNum", 5);
        }
        PreviousScene = "MainMenu";
        Application.LoadLevelAsync("upgradescene");
    }

    public void Dissmissquit()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        // Clearing the flag keeps it in step with the hidden dialog; otherwise the next Escape
        // would flip it to false and only hide a dialog that is already hidden.
        quitDialogShown = false;
        quitdialog.SetActive(false);
        MenuBar.SetActive(true);
    }

    public void QuitApp()
    {
 		print("alex");
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        Application.Quit();
    }

    public void more()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
	
	public void share()
	{
		if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
		
		SocialNetworks.ShareURL("Gunship Heli Warfare", "https://play.google.com/store/apps/details?id=com.example.helicoptergame");
	}

    /// <summary>
    /// Flips the saved sound flag and starts or stops the audio on FighterAI, Mi24, the
    /// Player-tagged object and the main camera, checking that each found object exists before
    /// using it. Turning sound on also resets AudioListener.volume to 1.
    /// </summary>
    public void sound()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            PlayerPrefs.SetInt("sound", 0);
            soundButton.image.sprite = S_off;
            if(GameObject.Find("FighterAI"))
            {
               GameObject.Find("FighterAI").audio.Stop();
            }
            if (GameObject.Find("Mi24"))
            {
                GameObject.Find("Mi24").audio.Stop();
            }
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").audio.Stop();
            }
                // Camera.main is used without a null check, so the scene needs a camera tagged
                // MainCamera that has an AudioSource.
                Camera.main.audio.Stop();
            

        }
        else if (PlayerPrefs.GetInt("sound", 1)==0)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("sound", 1);
            soundButton.image.sprite = S_on;
            if (GameObject.Find("FighterAI"))
            {
                GameObject.Find("FighterAI").audio.Play();
            }
            if (GameObject.Find("Mi24"))
            {
                GameObject.Find("Mi24").audio.Play();
            }
            if (GameObject.FindGameObjectWithTag("Player"))
            {
                GameObject.FindGameObjectWithTag("Player").audio.Play();
            }
                Camera.main.audio.Play();
            
        }
        if (GameObject.Find("FighterAI"))
        {
            print(GameObject.Find("FighterAI").audio.isPlaying);
        }
        if (GameObject.Find("Mi24"))
        {
            print(GameObject.Find("Mi24").audio.isPlaying);
        }
        // The click plays after the flag has changed, so it is heard when sound is turned on and
        // not when it is turned off.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
    }
    /// <summary>
    /// settings and back swap the menu bar with the settings dialog; while the dialog is open,
    /// Update ignores Escape.
    /// </summary>
    public void settings() 
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        MenuBar.SetActive(false);
        SettingDialauge.SetActive(true);
    
    
    
    }
    public void back() 
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        SettingDialauge.SetActive(false);
        MenuBar.SetActive(true);
    
    }
    /// <summary>
    /// Toggles manualcalib between 0 and 1, showing S_off for 1; any other stored value matches
    /// neither branch and changes nothing.
    /// </summary>
    public void Calliberation() 
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(click, new Vector3(0, 0, 0));
        }
        if (PlayerPrefs.GetInt("manualcalib") == 0)
        { calliberationButton.image.sprite = S_off;
            PlayerPrefs.SetInt("manualcalib", 1);
            print("off"); 
        }
        else if (PlayerPrefs.GetInt("manualcalib") == 1)
        {
            calliberationButton.image.sprite = S_on;
            PlayerPrefs.SetInt("manualcalib", 0);
            print("on");
        }
    }
	
	public void facebook()
	{
    }
	
	/// <summary>
	/// Opens the store page with no click sound.
	/// </summary>
	public void Rate() 
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.helicoptergame");
	}
    public void ShowVideoDialog()
    {
        Videodialog.SetActive(true);
        MenuBar.SetActive(false);
    }
    public void CloseVideoDialog()
    {
        // Shows a Unity ad through AdsManager before restoring the menu bar.
        AdsManager.Instance.ShowUnityADS();
        MenuBar.SetActive(true);
    
    }
}
