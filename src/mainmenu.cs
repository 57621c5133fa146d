/*
 * Runs a main menu of panels for mode, scene and level choice, help and quit, plus a sound toggle
 * saved in PlayerPrefs. Boolean flags record which panel is open: button methods set them and show
 * or hide panels, and Update reads them so Escape closes the open panel or toggles the quit
 * dialog. Update also hides level lock icons every frame according to the saved "lock" and
 * "locksnow" progress values. The play methods store the chosen level number under "level" or
 * "levelsnow" and load one of two gameplay scenes.
 */
using UnityEngine;

public partial class mainmenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Clearing the panel flags here means Escape starts at the quit toggle until a button
		// opens a panel.
		isQuit = false;
		ishelp = false;
		islevelselection = false;
		ismodeselection = false;
		islevelselection2 = false;
		issceneselection = false;
		// The saved "isVolume" is applied, and only the button that matches it is shown.
		AudioListener.volume = PlayerPrefs.GetString("isVolume") == "off" ? 0 : 1;
		soundOn.SetActive(AudioListener.volume > 0);
		soundOff.SetActive(AudioListener.volume == 0);
	}

	
	public void soundOnButtonMethod()
	{
		// Pressing the "on" button turns sound off. The "isVolume" value is saved, and Start applies
		// it when the menu loads again.
		PlayerPrefs.SetString("isVolume","off");
		AudioListener.volume = 0;
		soundOn.SetActive(false);
		soundOff.SetActive(true);
		// The click plays after the volume is set to zero, so it is silent; soundOffButtonMethod
		// restores the volume first, so its click is heard.
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		
	}
	
	/// <summary>
	/// Inverse of soundOnButtonMethod: it saves "on", which Start treats as full volume, like any
	/// value other than "off".
	/// </summary>
	public void soundOffButtonMethod()
	{
		PlayerPrefs.SetString("isVolume","on");
		AudioListener.volume = 1;
        GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		soundOn.SetActive(true);
		soundOff.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
		// Runs every frame, so progress written during this scene shows without a reload; it only
		// hides icons and never shows them again.
		if (PlayerPrefs.GetInt ("lock") == 9) {
			superlock.SetActive (false);
		}


		// Unlocks are cumulative: a saved value of N hides lock2 through lockN, so 4 hides lock2,
		// lock3 and lock4. Values below 2, including an unset key read as 0, hide nothing; 9 hides
		// up to lock8 along with superlock above.
		if (PlayerPrefs.GetInt ("lock") == 2) 
		{
			lock2.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 3) 
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 4) 
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			
		} else if (PlayerPrefs.GetInt ("lock") == 5) 
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 6) 
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 7) 
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 8)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
			lock8.SetActive(false);
		} else if (PlayerPrefs.GetInt ("lock") == 9)
		{
			lock2.SetActive(false);
			lock3.SetActive(false);
			lock4.SetActive(false);
			lock5.SetActive(false);
			lock6.SetActive(false);
			lock7.SetActive(false);
			lock8.SetActive(false);
		}

		/////for snow part to lock unlock levels////

		if (PlayerPrefs.GetInt ("locksnow") == 2) 
		{
			// The same cumulative rule applies to the snow set under "locksnow", from lock22 up to
			// lock88 at 8; any other value matches no branch here.
			lock22.SetActive(false);
			print("yahoo");
		} else if (PlayerPrefs.GetInt ("locksnow") == 3) 
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
		} else if (PlayerPrefs.GetInt ("locksnow") == 4) 
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
			lock44.SetActive(false);
			
		} else if (PlayerPrefs.GetInt ("locksnow") == 5) 
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
			lock44.SetActive(false);
			lock55.SetActive(false);
		} else if (PlayerPrefs.GetInt ("locksnow") == 6) 
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
			lock44.SetActive(false);
			lock55.SetActive(false);
			lock66.SetActive(false);
		} else if (PlayerPrefs.GetInt ("locksnow") == 7) 
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
			lock44.SetActive(false);
			lock55.SetActive(false);
			lock66.SetActive(false);
			lock77.SetActive(false);
		} else if (PlayerPrefs.GetInt ("locksnow") == 8)
		{
			lock22.SetActive(false);
			lock33.SetActive(false);
			lock44.SetActive(false);
			lock55.SetActive(false);
			lock66.SetActive(false);
			lock77.SetActive(false);
			lock88.SetActive(false);
		}

		// Escape handles one layer per press, checked in this order: the quit toggle when no panel
		// flag is set, then help, level selection, mode selection, scene selection and the second
		// level selection.
		if (Input.GetKeyDown (KeyCode.Escape)) {
				if (!ishelp && !islevelselection && !ismodeselection && !issceneselection && !islevelselection2) {
						isQuit = !isQuit;

						if (isQuit) {
								quitdialog.SetActive (true);
								strtbtn.gameObject.SetActive (false);
								soundOn.gameObject.SetActive (false);
								soundOff.gameObject.SetActive (false);
								morebtn.gameObject.SetActive (false);
								helpbtn.gameObject.SetActive (false);
								// An interstitial ad is requested each time Escape opens the quit
								// dialog; exit() and showquit() open it without one.
								AdsManager.Instance.ShowInterstitial ();
						} else {
								quitdialog.SetActive (false);
								isQuit = false;
								strtbtn.gameObject.SetActive (true);
								// Only the sound button that matches the current volume is
								// restored, as Start does.
								soundOn.gameObject.SetActive (AudioListener.volume > 0);
								soundOff.gameObject.SetActive (AudioListener.volume == 0);
								morebtn.gameObject.SetActive (true);
								helpbtn.gameObject.SetActive (true);
				
						}
				
				} else if (ishelp) {
						ishelp = false;
						helpdialog.SetActive (false);
						GetComponent<AudioSource>().PlayOneShot(bubbleClick);
				} else if (islevelselection) {
						islevelselection = false;
						levelselection.SetActive (false);
						GetComponent<AudioSource>().PlayOneShot(bubbleClick);
						strtbtn.gameObject.SetActive (true);
						soundOn.gameObject.SetActive (AudioListener.volume > 0);
						soundOff.gameObject.SetActive (AudioListener.volume == 0);
						morebtn.gameObject.SetActive (true);
						helpbtn.gameObject.SetActive (true);
				} else if (ismodeselection) {
			
						// The mode panel is closed by reloading the menu scene, which resets the
						// panel flags through Start. Because sceneselect leaves ismodeselection
						// set and this test comes before issceneselection, Escape from the scene
						// panel also reloads.
						Application.LoadLevel ("mainmenu");
				}  
				else if (issceneselection) {
					// Unlike the level branches, this one does not restore the main buttons.
					issceneselection = false;
						sceneselection.SetActive (false);
						GetComponent<AudioSource>().PlayOneShot(bubbleClick);

				} else if (islevelselection2) {
					islevelselection2 = false;
						levelselection2.SetActive (false);
						GetComponent<AudioSource>().PlayOneShot(bubbleClick);
						strtbtn.gameObject.SetActive (true);
						soundOn.gameObject.SetActive (AudioListener.volume > 0);
						soundOff.gameObject.SetActive (AudioListener.volume == 0);
						morebtn.gameObject.SetActive (true);
						helpbtn.gameObject.SetActive (true);
				}

		}

	
	}
	
	
	/// <summary>
	/// Opens the mode panel and hides the main and sound buttons; closebtn or the Escape reload
	/// undo this.
	/// </summary>
	public void mode()
	{
		ismodeselection = true;
		modeselection.SetActive(true);
		strtbtn.gameObject.SetActive (false);
		soundOn.gameObject.SetActive (false);
		soundOff.gameObject.SetActive (false);
		morebtn.gameObject.SetActive (false);
		helpbtn.gameObject.SetActive (false);
	}

	/// <summary>
	/// Swaps the mode panel for the scene panel; lvlselect and lvlselect2 hide this panel again.
	/// </summary>
	public void sceneselect()
	{
		issceneselection = true;
		sceneselection.SetActive (true);
		modeselection.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	/// <summary>
	/// Goes straight to the freedrive scene without writing a level value, unlike the play methods.
	/// </summary>
	public void practisemode()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		loading.SetActive(true);
		modeselection.SetActive (false);
		Application.LoadLevel ("freedrive");
	}

	/// <summary>
	/// Closes the mode panel without a reload and restores the main buttons, matching the sound
	/// button to the volume.
	/// </summary>
	public void closebtn()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		ismodeselection = false;
		modeselection.SetActive(false);
		strtbtn.gameObject.SetActive (true);
		soundOn.gameObject.SetActive (AudioListener.volume > 0);
		soundOff.gameObject.SetActive (AudioListener.volume == 0);
		morebtn.gameObject.SetActive (true);
		helpbtn.gameObject.SetActive (true);
	}

	public void closebtnsetting()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		ishelp = false;
		helpdialog.SetActive(false);
	}
	/// <summary>
	/// Opens the first level panel from the mode panel, as lvlselect does from the scene panel, but
	/// without setting ismountain.
	/// </summary>
	public void start ()
	{
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
		islevelselection = true;
		levelselection.SetActive(true);
		modeselection.SetActive(false);
	}

	public void lvlselect()
	{
		ismountain = true;
		islevelselection = true;
		levelselection.SetActive (true);
		sceneselection.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void lvlselect2()
	{
		ismountain = true;
		islevelselection2 = true;
		levelselection2.SetActive (true);
		sceneselection.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	/// <summary>
	/// Each play method writes its level number, where play stores 1 and playN stores N+1, so play3
	/// stores 4. Time.timeScale is set to 1 so the loaded scene runs at normal speed even if it was
	/// left at another value.
	/// </summary>
	public void play ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 1);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play1 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 2);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play2 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 3);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play3 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 4);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play4 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 5);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play5 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 6);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	public void play6 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 7);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play7 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene4");
		PlayerPrefs.SetInt ("level", 8);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}


	//////////////for snow///////////
	
	public void play00 ()
	{
		// Snow levels use the same scheme on scene5 and the "levelsnow" key: play00 stores 1 and
		// each doubled digit d stores d+1, so play33 stores 4.
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 1);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play11 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 2);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play22 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 3);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play33 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 4);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play44 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 5);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play55 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 6);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play66 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 7);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void play77 ()
	{
		loading.SetActive(true);
		Application.LoadLevel ("scene5");
		PlayerPrefs.SetInt ("levelsnow", 8);
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	
	//////////////endsnow///////////
	
	public void moregames()
	{
		// Opens an external store listing; the click sound still plays after the call returns.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

		
	public void adv()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.rescue.firefighter.emergency.simulator");
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	public void exit () {
		// exit() sets isQuit as showquit() does, so the next Escape closes the dialog.
		isQuit = true;
		quitdialog.SetActive(true);
		strtbtn.gameObject.SetActive (false);
		soundOn.gameObject.SetActive (false);
		soundOff.gameObject.SetActive (false);
		morebtn.gameObject.SetActive (false);
		helpbtn.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Unlike exit(), this leaves the main buttons visible behind the dialog.
	/// </summary>
	public void showquit()
	{
		isQuit = true; 
		quitdialog.SetActive (true);
	}
	
	public void yes () {
		Application.Quit ();
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	/// <summary>
	/// Closes the quit dialog the same way the Escape toggle does, and clears isQuit so the next
	/// Escape reopens it.
	/// </summary>
	public void no () {
		quitdialog.SetActive (false);
		isQuit = false;
		strtbtn.gameObject.SetActive (true);
		morebtn.gameObject.SetActive (true);
		helpbtn.gameObject.SetActive (true);
		soundOn.gameObject.SetActive (AudioListener.volume > 0);
		soundOff.gameObject.SetActive (AudioListener.volume == 0);
		
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}

	/// <summary>
	/// While ishelp is true, Escape closes help instead of toggling quit.
	/// </summary>
	public void showhelp () {
		ishelp = true;
		helpdialog.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot(bubbleClick);
	}
	
	/// <summary>
	/// Reloads the menu scene, which clears the panel flags through Start.
	/// </summary>
	public void menu () {
		helpdialog.SetActive (false);
		Application.LoadLevel ("mainmenu");
	}

	public void nextlevel5()
	{
	}
}
