/*
 * These tests press mainmenu's buttons by sending their method names through SendMessage. They
 * then read which of the GameObjects made by Host.BuildMenu are active, and what PlayerPrefs,
 * AudioListener, Application and AdsManager recorded. That state is static and outlives each test
 * instance, so the constructor resets it before building a fresh menu. Saved locks start at 0 and
 * the volume setting starts at "on".
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	mainmenu menu;

	public MenuTests () {
		Input.Clear();
		Application.loadedLevelName = null;
		Application.lastURL = null;
		Application.quitRequested = false;
		AdsManager.Instance.interstitialsAsked = 0;
		PlayerPrefs.SetInt("lock", 0);
		PlayerPrefs.SetInt("locksnow", 0);
		PlayerPrefs.SetString("isVolume", "on");
		menu = Host.BuildMenu();
	}

	void Send (string method) {
		menu.gameObject.SendMessage(method);
	}

	/// <summary>
	/// Escape is down for exactly one Update and is then cleared, so a later Update won't see it
	/// again.
	/// </summary>
	void Escape () {
		Input.keysDown.Add(KeyCode.Escape);
		Send("Update");
		Input.keysDown.Clear();
	}

	int Clicks () {
		return menu.GetComponent<AudioSource>().shotsPlayed;
	}

	/// <summary>
	/// The four main buttons are shown or hidden together. soundOff stays hidden because the volume
	/// starts "on".
	/// </summary>
	void AssertButtons (bool shown) {
		foreach (GameObject button in new[] { menu.strtbtn, menu.soundOn, menu.morebtn, menu.helpbtn })
			Assert.Equal(shown, button.activeSelf);
		Assert.False(menu.soundOff.activeSelf);
	}

	[Fact]
	public void StartClearsEveryPanelFlagAndShowsSoundOn () {
		// Every panel is opened first. After Start runs again, Escape must open the quit dialog
		// rather than close a panel, which shows that no panel flag was left set.
		foreach (string panel in new[] { "showhelp", "mode", "sceneselect", "start", "lvlselect2" })
			Send(panel);
		menu.soundOn.SetActive(false);
		Send("Start");
		Assert.True(menu.soundOn.activeSelf);

		Escape();
		Assert.True(menu.quitdialog.activeSelf);
	}

	[Fact]
	public void SoundButtonsToggleTheVolume () {
		Send("soundOnButtonMethod");
		Assert.Equal("off", PlayerPrefs.GetString("isVolume"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(menu.soundOn.activeSelf);
		Assert.True(menu.soundOff.activeSelf);
		Assert.Equal(1, Clicks());

		Send("soundOffButtonMethod");
		Assert.Equal("on", PlayerPrefs.GetString("isVolume"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(menu.soundOn.activeSelf);
		Assert.False(menu.soundOff.activeSelf);
	}

	[Fact]
	public void SavedLocksHideTheUnlockedLevelsOnly () {
		// Each round rebuilds the menu and saves the locks after Start has run, so Update is
		// expected to apply them. For example, n = 4 hides lock2 to lock4 and keeps lock5 to
		// lock8. At n = 9 every first-set lock is hidden while the snow locks show again. At n =
		// 10 both sets show.
		for (int n = 0; n <= 10; n++) {
			menu = Host.BuildMenu();
			PlayerPrefs.SetInt("lock", n);
			PlayerPrefs.SetInt("locksnow", n);
			Send("Update");
			GameObject[] locks = { menu.lock2, menu.lock3, menu.lock4, menu.lock5, menu.lock6, menu.lock7, menu.lock8 };
			GameObject[] snow = { menu.lock22, menu.lock33, menu.lock44, menu.lock55, menu.lock66, menu.lock77, menu.lock88 };
			for (int i = 0; i < 7; i++) {
				Assert.Equal(i + 2 > n || n > 9, locks[i].activeSelf);
				Assert.Equal(i + 2 > n || n > 8, snow[i].activeSelf);
			}
			// superlock is hidden only when n is 9.
			Assert.Equal(n != 9, menu.superlock.activeSelf);
		}
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogAndAsksForAnInterstitial () {
		Escape();
		Assert.True(menu.quitdialog.activeSelf);
		AssertButtons(false);
		Assert.Equal(1, AdsManager.Instance.interstitialsAsked);

		Escape();
		Assert.False(menu.quitdialog.activeSelf);
		AssertButtons(true);
		// Closing the dialog with Escape asks for no second interstitial.
		Assert.Equal(1, AdsManager.Instance.interstitialsAsked);
	}

	[Fact]
	public void EscapeAfterExitClosesTheQuitDialog () {
		// exit opens the same quit state that Escape reads, so the next Escape closes it. No ad is
		// asked for.
		Send("exit");
		Assert.True(menu.quitdialog.activeSelf);
		AssertButtons(false);

		Escape();
		Assert.False(menu.quitdialog.activeSelf);
		AssertButtons(true);
		Assert.Equal(0, AdsManager.Instance.interstitialsAsked);
	}

	[Fact]
	public void QuitDialogButtons () {
		Send("showquit");
		Assert.True(menu.quitdialog.activeSelf);
		Escape();
		Assert.False(menu.quitdialog.activeSelf);

		// no must clear the quit state, since the following Escape opens the dialog again rather
		// than closing it.
		Send("exit");
		Send("no");
		Assert.False(menu.quitdialog.activeSelf);
		AssertButtons(true);
		Escape();
		Assert.True(menu.quitdialog.activeSelf);

		Send("yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeClosesHelpThenLevelsThenLeavesModeSelection () {
		Send("mode");
		Send("sceneselect");
		Send("lvlselect");
		Send("showhelp");
		// The first Escape closes only help, and the second closes level selection without
		// loading. Mode selection was entered first, so the third Escape is expected to reload the
		// menu scene instead of opening the quit dialog.
		Escape();
		Assert.False(menu.helpdialog.activeSelf);
		Assert.True(menu.levelselection.activeSelf);

		Escape();
		Assert.False(menu.levelselection.activeSelf);
		AssertButtons(true);
		Assert.Null(Application.loadedLevelName);

		Escape();
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Assert.False(menu.quitdialog.activeSelf);
	}

	[Fact]
	public void EscapeClosesSceneSelectionBeforeLevelSelection2 () {
		Send("sceneselect");
		Send("lvlselect2");
		// The first Escape closes scene selection and leaves levelselection2 shown. The second
		// hides levelselection2 and brings the buttons back.
		Escape();
		Assert.True(menu.levelselection2.activeSelf);

		Escape();
		Assert.False(menu.levelselection2.activeSelf);
		AssertButtons(true);
		Assert.False(menu.quitdialog.activeSelf);
	}

	[Fact]
	public void PanelButtonsShowAndHideTheirPanels () {
		Send("mode");
		Send("closebtn");
		Assert.False(menu.modeselection.activeSelf);
		AssertButtons(true);
		// closebtn must clear the mode state, so this Escape opens the quit dialog. The next
		// Escape closes it, so the rest of the test starts from the main screen.
		Escape();
		Assert.True(menu.quitdialog.activeSelf);
		Escape();

		Send("mode");
		Assert.True(menu.modeselection.activeSelf);
		AssertButtons(false);
		Send("start");
		Assert.True(menu.levelselection.activeSelf);
		Assert.False(menu.modeselection.activeSelf);

		Send("mode");
		Send("sceneselect");
		Assert.False(menu.modeselection.activeSelf);
		Assert.True(menu.sceneselection.activeSelf);
		Send("lvlselect2");
		Assert.False(menu.sceneselection.activeSelf);
		Assert.True(menu.levelselection2.activeSelf);
		Assert.True(menu.ismountain);

		Send("showhelp");
		Assert.True(menu.helpdialog.activeSelf);
		Send("closebtnsetting");
		Assert.False(menu.helpdialog.activeSelf);
		Send("showhelp");
		Send("menu");
		Assert.False(menu.helpdialog.activeSelf);
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void PractiseModeLoadsFreedrive () {
		Send("mode");
		Send("practisemode");
		Assert.True(menu.loading.activeSelf);
		Assert.False(menu.modeselection.activeSelf);
		Assert.Equal("freedrive", Application.loadedLevelName);
	}

	[Fact]
	public void PlayButtonsLoadTheirSceneAndSaveTheLevel () {
		string[] first = { "play", "play1", "play2", "play3", "play4", "play5", "play6", "play7" };
		string[] snow = { "play00", "play11", "play22", "play33", "play44", "play55", "play66", "play77" };
		for (int i = 0; i < 8; i++) {
			// timeScale is set to 0 and loading is hidden before each press, so the test can see
			// that the button resets both. For example, "play" saves level 1 and loads scene4, and
			// "play00" saves levelsnow 1 and leaves level unchanged.
			Time.timeScale = 0;
			menu.loading.SetActive(false);
			Send(first[i]);
			Assert.True(menu.loading.activeSelf);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("scene4", Application.loadedLevelName);
			Assert.Equal(i + 1, PlayerPrefs.GetInt("level"));

			Time.timeScale = 0;
			Send(snow[i]);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("scene5", Application.loadedLevelName);
			Assert.Equal(i + 1, PlayerPrefs.GetInt("levelsnow"));
			Assert.Equal(i + 1, PlayerPrefs.GetInt("level"));
		}
	}

	[Fact]
	public void StoreLinksOpenTheDeveloperAndAppPages () {
		Send("moregames");
		Assert.Contains("/developer?id=", Application.lastURL);
		Send("adv");
		Assert.Contains("/details?id=", Application.lastURL);
		// Each store link plays one click sound, which makes two in all.
		Assert.Equal(2, Clicks());
	}
}
