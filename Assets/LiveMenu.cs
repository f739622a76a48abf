/*
 * Drives the main menu scene: Start normalizes saved unlock and audio flags in PlayerPrefs to
 * fixed strings, copies arrow, healthkit and coin counts into StatsControl statics and, if
 * isLevelSelect is set, opens straight on mode selection. UI button handlers switch between the
 * menu, store, mode-selection and arcade-selection panels, playing a click while the MusicOn key
 * is "True", and some start an asynchronous scene load whose progress Update draws on the loading
 * bar. Escape steps back through the panels or toggles isQuit, and OnGUI re-applies the quit
 * dialog and level locks from PlayerPrefs on each GUI event. The MusicOn key is shown by the
 * SoundButton pair and SoundOn by the MusicButton pair.
 */
using UnityEngine;

[System.Serializable]
public class LiveMenu : MonoBehaviour {
	/// <summary>
	/// Null until a load handler starts a scene load; afterwards Update reads its progress every
	/// frame.
	/// </summary>
	public AsyncOperation Loading;
	public AudioClip buttonClick;
	public GameObject loadingImg;
	public GameObject playBtn;
	public GameObject menuBtns;
	public GameObject storeGrafix;
	public GameObject storeCam;
	public GameObject playerCam;
	public GameObject LoadingBarFG;
	public GameObject MoreButton;
	public GameObject ShareButton;
	public GameObject SoundButton;
	public GameObject MusicButton;
	public GameObject SoundButtonoff;
	public GameObject MusicButtonoff;
	public GameObject selectionIMG;
	public GameObject ArcadeSelection;
	/// <summary>
	/// Static, so it survives scene loads: a value set before this scene loads decides in Start
	/// whether the menu opens on mode selection.
	/// </summary>
	[System.NonSerialized]
	public static bool isLevelSelect = false;
	/// <summary>
	/// Toggled by Escape when no selection panel is open and cleared by no(); while true, OnGUI
	/// shows the quit dialog and hides the side buttons.
	/// </summary>
	public bool isQuit;
	public bool isShow;
	public GameObject Practice;
	public GameObject ArcadeParent;
	public GameObject Arcade1;
	public GameObject Arcade2;
	public GameObject Arcade3;
	public GameObject Arcade4;
	public GameObject Arcade5;
	public GameObject Attack;
	public GameObject Defence;
	public GameObject Hunting;
	public GameObject Arcade2Lock;
	public GameObject Arcade3Lock;
	public GameObject Arcade4Lock;
	public GameObject Arcade5Lock;
	public GameObject DefenceLock;
	public GameObject HuntingLock;
	public GameObject quitDialog;
	public bool viewCompleted;
	public GameObject PracticeHover;
	public GameObject ArcadeHover;
	/// <summary>
	/// Build index of the arcade scene PlayButton loads; the Arcade handlers set 2 to 6, and Start
	/// defaults it to 2.
	/// </summary>
	public int selectedLevel;
	/// <summary>
	/// Arcade detail panels indexed by selectedLevel - 2; each Arcade handler shows that one entry
	/// and hides every other.
	/// </summary>
	public GameObject[] Details;
	public GameObject QuitScreen;
	
	public virtual void  Start (){
		selectedLevel = 2;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		isQuit = false;
		// Any value other than exactly "true", including an absent key, is rewritten as "false",
		// so each key holds one of the two strings OnGUI compares against.
		if (PlayerPrefs.GetString("Arcade2") == "true") {
			PlayerPrefs.SetString("Arcade2", "true");
		} else {
			PlayerPrefs.SetString("Arcade2", "false");
		}
		if (PlayerPrefs.GetString("Arcade3") == "true") {
			PlayerPrefs.SetString("Arcade3", "true");
		} else {
			PlayerPrefs.SetString("Arcade3", "false");
		}
		if (PlayerPrefs.GetString("Arcade4") == "true") {
			PlayerPrefs.SetString("Arcade4", "true");
		} else {
			PlayerPrefs.SetString("Arcade4", "false");
		}
		if (PlayerPrefs.GetString("Arcade5") == "true") {
			PlayerPrefs.SetString("Arcade5", "true");
		} else {
			PlayerPrefs.SetString("Arcade5", "false");
		}
		if (PlayerPrefs.GetString("ActionMode") == "true") {
			PlayerPrefs.SetString("ActionMode", "true");
		} else {
			PlayerPrefs.SetString("ActionMode", "false");
		}
		if (PlayerPrefs.GetString("DefenceMode") == "true") {
			PlayerPrefs.SetString("DefenceMode", "true");
		} else {
			PlayerPrefs.SetString("DefenceMode", "false");
		}
		if (PlayerPrefs.GetString("HuntingMode") == "true") {
			PlayerPrefs.SetString("HuntingMode", "true");
		} else {
			PlayerPrefs.SetString("HuntingMode", "false");
		}
		// Audio flags default the other way: anything but "False" becomes "True", saved at once
		// with the matching on or off button shown.
		if (PlayerPrefs.GetString("MusicOn") == "False") {
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
			SoundButton.SetActive(false);
			SoundButtonoff.SetActive(true);
		} else {
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
			SoundButton.SetActive(true);
			SoundButtonoff.SetActive(false);
		}
		if (PlayerPrefs.GetString("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
			MusicButton.SetActive(false);
			MusicButtonoff.SetActive(true);
		} else {
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
			MusicButton.SetActive(true);
			MusicButtonoff.SetActive(false);
		}
		// Arrows have a floor of 24: a stored 10, or an absent key read as 0, is raised to 24 and
		// saved, while a stored 30 is kept.
		if (PlayerPrefs.GetInt("noOfArrowss") < 24) {
			StatsControl.noOfArrows = 24;
			PlayerPrefs.SetInt("noOfArrowss", StatsControl.noOfArrows);
			PlayerPrefs.Save();
		} else {
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
		}
		// GetInt returns 0 for a missing key, so a fresh install starts with no healthkits or
		// coins.
		StatsControl.noOfHealthkit = PlayerPrefs.GetInt("noOfHealthKit");
		StatsControl.noOfCoins = PlayerPrefs.GetInt("totalCoins");
		// Opens on the mode-selection panel with the player camera, and pauses game time with
		// timeScale 0.
		if (isLevelSelect) {
			selectionIMG.SetActive(true);
			storeGrafix.SetActive(false);
			storeCam.SetActive(false);
			playerCam.SetActive(true);
			menuBtns.SetActive(false);
			Time.timeScale = 0;
			if (PlayerPrefs.GetString("adsBlock") != "yes") {
			}
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void  ArcadeLEVELfunc (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.2f);
		}
		ArcadeHover.SetActive(true);
		PracticeHover.SetActive(false);
	}
	
	public virtual void  ArcadeSelectionBack (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.2f);
		}
		ArcadeSelection.SetActive(false);
		selectionIMG.SetActive(true);
	}
	
	/// <summary>
	/// Enters mode selection from the store; setting isLevelSelect stops OnGUI from reactivating
	/// the play button.
	/// </summary>
	public virtual void  StoreToModeSelection (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.2f);
		}
		isLevelSelect = true;
		selectionIMG.SetActive(true);
		storeGrafix.SetActive(false);
		storeCam.SetActive(false);
		playerCam.SetActive(true);
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Leaves mode selection by reloading scene 0 with isLevelSelect cleared, so a LiveMenu there
	/// starts on the normal menu path.
	/// </summary>
	public virtual void  ModeSelectionToStore (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.2f);
		}
		isLevelSelect = false;
		Application.LoadLevel(0);
		Time.timeScale = 0;
	}
	
	public virtual void  Update (){
		// Escape unwinds one level at a time: mode selection returns to the menu through back(),
		// which plays its own click as well; arcade selection returns to mode selection; otherwise
		// the quit flag toggles, and turning it off here re-shows the side buttons OnGUI hid.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			if (selectionIMG.activeSelf) {
				back();
			} else if (ArcadeSelection.activeSelf) {
				ArcadeSelection.SetActive(false);
				selectionIMG.SetActive(true);
			} else {
				if (!selectionIMG.activeSelf) {
					isQuit = !isQuit;
				}
				if (!isQuit) {
					MoreButton.SetActive(true);
					ShareButton.SetActive(true);
					if (PlayerPrefs.GetString("SoundOn") == "True") {
						MusicButton.SetActive(true);
					}
					if (PlayerPrefs.GetString("SoundOn") == "False") {
						MusicButtonoff.SetActive(true);
					}
					if (PlayerPrefs.GetString("MusicOn") == "True") {
						SoundButton.SetActive(true);
					}
					if (PlayerPrefs.GetString("MusicOn") == "False") {
						SoundButtonoff.SetActive(true);
					}
				}
			}
		}
		if (Loading != null) {
			// The bar's x scale tracks load progress with a 1.02 factor, e.g. progress 0.5 gives
			// 0.51; y stays 1.
			LoadingBarFG.transform.localScale = new Vector2(Loading.progress * 1.02f, 1);
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, and each call re-applies panel and lock visibility
	/// from isQuit and PlayerPrefs, so states set elsewhere on these objects are overwritten.
	/// </summary>
	public virtual void  OnGUI (){
		if (!isQuit) {
			if (!isLevelSelect) {
				playBtn.SetActive(true);
			}
			quitDialog.SetActive(false);
		} else {
			// While the quit dialog is up, game time stays paused and the side audio buttons are
			// hidden whichever state they show.
			Time.timeScale = 0;
			quitDialog.SetActive(true);
			MoreButton.SetActive(false);
			ShareButton.SetActive(false);
			if (PlayerPrefs.GetString("SoundOn") == "True") {
				MusicButton.SetActive(false);
			}
			if (PlayerPrefs.GetString("SoundOn") == "False") {
				MusicButtonoff.SetActive(false);
			}
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				SoundButton.SetActive(false);
			}
			if (PlayerPrefs.GetString("MusicOn") == "False") {
				SoundButtonoff.SetActive(false);
			}
		}
		// A locked arcade level shows its lock object in place of its button; a value other than
		// "true" or "false" leaves both untouched.
		if (PlayerPrefs.GetString("Arcade2") == "false") {
			Arcade2Lock.SetActive(true);
			Arcade2.SetActive(false);
		} else if (PlayerPrefs.GetString("Arcade2") == "true") {
			Arcade2Lock.SetActive(false);
			Arcade2.SetActive(true);
		}
		if (PlayerPrefs.GetString("Arcade3") == "false") {
			Arcade3Lock.SetActive(true);
			Arcade3.SetActive(false);
		} else if (PlayerPrefs.GetString("Arcade3") == "true") {
			Arcade3Lock.SetActive(false);
			Arcade3.SetActive(true);
		}
		if (PlayerPrefs.GetString("Arcade4") == "false") {
			Arcade4Lock.SetActive(true);
			Arcade4.SetActive(false);
		} else if (PlayerPrefs.GetString("Arcade4") == "true") {
			Arcade4Lock.SetActive(false);
			Arcade4.SetActive(true);
		}
		if (PlayerPrefs.GetString("Arcade5") == "false") {
			Arcade5Lock.SetActive(true);
			Arcade5.SetActive(false);
		} else if (PlayerPrefs.GetString("Arcade5") == "true") {
			Arcade5Lock.SetActive(false);
			Arcade5.SetActive(true);
		}
		// For these modes "false" only hides the mode button and leaves the lock object as it is;
		// "true" hides the lock and shows the button.
		if (PlayerPrefs.GetString("DefenceMode") == "false") {
			Defence.SetActive(false);
		} else if (PlayerPrefs.GetString("DefenceMode") == "true") {
			DefenceLock.SetActive(false);
			Defence.SetActive(true);
		}
		if (PlayerPrefs.GetString("HuntingMode") == "false") {
			Hunting.SetActive(false);
		} else if (PlayerPrefs.GetString("HuntingMode") == "true") {
			HuntingLock.SetActive(false);
			Hunting.SetActive(true);
		}
	}
	
	/// <summary>
	/// Moves from the main menu to the store: store graphics and camera on, player camera off, time
	/// paused.
	/// </summary>
	public virtual void  PlayGame (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		menuBtns.SetActive(false);
		storeGrafix.SetActive(true);
		storeCam.SetActive(true);
		playerCam.SetActive(false);
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Toggles the MusicOn key and its SoundButton pair, saving at once; the click plays only when
	/// turning it off, since in the other branch the key is not "True".
	/// </summary>
	public virtual void  sound (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			SoundButton.SetActive(false);
			SoundButtonoff.SetActive(true);
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		} else {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			SoundButton.SetActive(true);
			SoundButtonoff.SetActive(false);
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Toggles the SoundOn key and its MusicButton pair; the click still follows the MusicOn key.
	/// </summary>
	public virtual void  music (){
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			MusicButton.SetActive(false);
			MusicButtonoff.SetActive(true);
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		} else {
			if (PlayerPrefs.GetString("MusicOn") == "True") {
				audio.PlayOneShot(buttonClick, 0.1f);
			}
			MusicButton.SetActive(true);
			MusicButtonoff.SetActive(false);
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
	}
	
	public virtual void  yes (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		Application.Quit();
	}
	
	/// <summary>
	/// Closes the quit dialog and restores the side buttons for the current audio settings; OnGUI
	/// then stops showing the dialog.
	/// </summary>
	public virtual void  no (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		isQuit = false;
		MoreButton.SetActive(true);
		ShareButton.SetActive(true);
		if (PlayerPrefs.GetString("SoundOn") == "True") {
			MusicButton.SetActive(true);
		}
		if (PlayerPrefs.GetString("SoundOn") == "False") {
			MusicButtonoff.SetActive(true);
		}
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			SoundButton.SetActive(true);
		}
		if (PlayerPrefs.GetString("MusicOn") == "False") {
			SoundButtonoff.SetActive(true);
		}
	}
	
	public virtual void  moregames (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	/// <summary>
	/// Returns from mode selection to the main menu, clearing isLevelSelect so OnGUI shows the play
	/// button again.
	/// </summary>
	public virtual void  back (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		isLevelSelect = false;
		selectionIMG.SetActive(false);
		playerCam.SetActive(true);
		menuBtns.SetActive(true);
	}
	
	/// <summary>
	/// Acts on whichever hover is active: Arcade opens the level list, Practice loads scene 1
	/// asynchronously; with neither active nothing happens.
	/// </summary>
	public virtual void  NextModeSelection (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		if (ArcadeHover.active) {
			selectionIMG.SetActive(false);
			ArcadeSelection.SetActive(true);
		} else if (PracticeHover.active) {
			loadingImg.SetActive(true);
			Loading = Application.LoadLevelAsync(1);
		}
	}
	
	public virtual void  PracticeFunc (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		ArcadeHover.SetActive(false);
		PracticeHover.SetActive(true);
	}
	
	/// <summary>
	/// Loads the arcade scene chosen by the last Arcade handler, or scene 2 if none was pressed.
	/// </summary>
	public virtual void  PlayButton (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		Loading = Application.LoadLevelAsync(selectedLevel);
	}
	
	public virtual void  Arcade1Func (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		// Shows only Details[selectedLevel - 2]: here 2 - 2 = 0, so Details[0] is shown and the
		// rest hidden; Arcade3Func sets 4 and shows Details[2].
		selectedLevel = 2;
		for (int a = 0; a < Details.Length; a++) {
			if (a == selectedLevel - 2) {
				Details[a].SetActive(true);
			} else {
				Details[a].SetActive(false);
			}
		}
	}
	
	public virtual void  Arcade2Func (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		selectedLevel = 3;
		for (int a = 0; a < Details.Length; a++) {
			if (a == selectedLevel - 2) {
				Details[a].SetActive(true);
			} else {
				Details[a].SetActive(false);
			}
		}
	}
	
	public virtual void  Arcade3Func (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		selectedLevel = 4;
		for (int a = 0; a < Details.Length; a++) {
			if (a == selectedLevel - 2) {
				Details[a].SetActive(true);
			} else {
				Details[a].SetActive(false);
			}
		}
	}
	
	public virtual void  Arcade4Func (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		selectedLevel = 5;
		for (int a = 0; a < Details.Length; a++) {
			if (a == selectedLevel - 2) {
				Details[a].SetActive(true);
			} else {
				Details[a].SetActive(false);
			}
		}
	}
	
	public virtual void  Arcade5Func (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		selectedLevel = 6;
		for (int a = 0; a < Details.Length; a++) {
			if (a == selectedLevel - 2) {
				Details[a].SetActive(true);
			} else {
				Details[a].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Action, Defence and Hunting modes load fixed scene indexes 7, 8 and 9 with the loading image
	/// shown.
	/// </summary>
	public virtual void  ActionModeFunc (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		Loading = Application.LoadLevelAsync(7);
	}
	
	public virtual void  DefenceModeFunc (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		Loading = Application.LoadLevelAsync(8);
	}
	
	public virtual void  HuntingModeFunc (){
		if (PlayerPrefs.GetString("MusicOn") == "True") {
			audio.PlayOneShot(buttonClick, 0.1f);
		}
		loadingImg.SetActive(true);
		Loading = Application.LoadLevelAsync(9);
	}
	
	public virtual void  TryThis (){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.mountain.base.sniper.shooting");
	}
	
	public virtual void  Main (){
	}
}
