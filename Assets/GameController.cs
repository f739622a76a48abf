/*
 * Runs one gameplay scene's HUD and end-of-level flow. Start resets the static flags that other
 * scripts share (pause, death, mission complete, health, score), since statics outlive scene
 * loads, and builds the screen-relative rects. OnGUI then draws the crosshair and fire texture
 * each pass while play is live. It also watches missionComplete and levelFailed, which
 * levelCompfunc, levelfailfunc, okbuttonfunc or other scripts set: it freezes time, mutes audio,
 * hides the controls and shows a dialog. The button handlers pause, resume, open the store,
 * restart or advance scenes, and persist unlocks, coins and arrows through PlayerPrefs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class GameController : MonoBehaviour {

	/// <summary>
	/// Static and not reset in Start, so its value carries over scene loads.
	/// </summary>
	public  static int gemCounter = 0;
	public GameObject bundlePkgs;
	public GameObject tip1;
	public GameObject rcmndWeaponDialog;
	public GameObject tip3;
	public GameObject tip4;
	public Text timerText;
	public GameObject noArrowDialog;
	public bool noArrows;
	public bool arrowsCheck;
	public GameObject hoseTrigger;
	public GameObject bow1;
	public GameObject bow2;
	public GameObject bow3;
	public GameObject bow4;
	/// <summary>
	/// When true, OnGUI hides both the on-foot crosshair and the fire texture.
	/// </summary>
	public static bool isCrossAim=false;
	public GameObject pauseDialog;
	public GameObject levelFailDialog;
	public GameObject levelClearDialog;
	public Image healthBar;
	public Image PowerBar;
	public GameObject pausebtn;
	public GameObject storebtn;
	public GameObject zoombtn;
	public GameObject weaponbtn;
	public AnimationClip dieAnim;
	public GameObject storeGrafix;
	public GameObject weaponGrafix;
	public GameObject TopBar;
	public GameObject playerCam;
	public GameObject storeCam;
	public static bool unityAdBool=false;

	public static bool getHit = false;
	public static bool up;
	public static bool down;
	public bool Once;
	/// <summary>
	/// Master gate for OnGUI drawing; the dialog handlers that freeze time clear it, and
	/// rcmndWeaponDialogHide and resume set it again.
	/// </summary>
	public static bool isGUI;
	/// <summary>
	/// One-shot guard: OnGUI runs several times per frame, so without it the level-clear
	/// interstitial would be requested on every pass.
	/// </summary>
	public bool levelComplete;
	public bool levelFailAds;
	public static bool levelFailed;
	public static int totalArrows;
	public Texture CoinsTexture;
	public CapsuleCollider playerCapsule;
	public Texture2D targetPointer;
	Rect crossRect;
	Rect crossRectH;
	public GUISkin guiSkin;
	public Texture texPause;
	public Texture texBG;
	public static bool isPause = false;
	public Texture texSnipper;
	public Texture FireTexture;
	public Texture FireTextureHover;
	/// <summary>
	/// Start sets this to 1000, and OnGUI reads a value at or below zero, together with isPause, as
	/// player death.
	/// </summary>
	public static float MAX_HEALTH=0;
	public static int coinsTotal;
	public static int XpTotal;
	public int timeReload;
	public bool isDeathAds;
	public bool LevelClearAds;
	public bool isPauseAds=true;
	public GUITexture joystick;
	public GameObject touchpad;
	public GUITexture roundTex;
	public GameObject fireButton;
	public GameObject level;


	public static bool isSnipper;
	public GameObject playerRagdoll;
	public static int score;
	public static int weaponCount = 10;
	public static int weaponCountArrow = 10;
	int bestScore;
	public static bool playerDeath;
	public static bool onDeath;
	public static bool missionComplete;

	public AudioClip buttonClick;
	public AudioClip playerRunSound;
	public AudioClip HorseRunSound;
	public bool isRun;

	private string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	public GUIStyle timerStyle;
	public static float myTimer;

	int aa=0;

	/// <summary>
	/// The rect actually drawn each pass, which HoverControl copies from the Normal or Hover rect
	/// built in Start.
	/// </summary>
	public Rect rectPause;
	public Rect rectPauseNormal;
	public Rect rectPauseHover;
	public Rect rectFire;
	public Rect rectFireNormal;
	public Rect rectFireHover;
	public Rect rectSniper;
	public Rect rectSniperNormal;
	public Rect rectSniperHover;

	void Start () {
		PlayerPrefs.SetString("OneTime","false");
		PlayerPrefs.Save();
		myTimer = 60;
		
		// Scene 1 starts with up set, and other scenes clear up and down, because static values
		// left from the previous scene would otherwise persist.
		if (Application.loadedLevel == 1) {
			up = true;
			isRun=true;
		} else {
			up = false;
			down = false;
		}
		isRun = true;
		pauseDialog.SetActive (false);
		levelFailDialog.SetActive (false);
		levelClearDialog.SetActive (false);
		
		// The crosshair is half the texture size and sits near screen centre; at 1920x1080 with a
		// 64x64 texture it is 32x32 at x=(1916.16-32)/2=942.08, y=(1080-32)/2=524. crossRectH uses
		// 0.795 of the height, so with the same numbers y=(858.6-32)/2≈413 and the mounted
		// crosshair sits higher.
		crossRect = new Rect ((Screen.width*.998f - targetPointer.width/2)/2, (Screen.height-targetPointer.height/2)/2, targetPointer.width / 2, targetPointer.height / 2);
		crossRectH = new Rect ((Screen.width*.995f - targetPointer.width/2)/2, (Screen.height*.795f-targetPointer.height/2)/2, targetPointer.width / 2, targetPointer.height / 2);
		totalArrows = 10;
		
		// Pause and sniper rects are sized from screen height and fire rects from width, so each
		// stays square. The hover versions are larger and shifted up-left so they grow around the
		// same spot; at 1920x1080 the normal pause rect is 108x108 at (1699.2, 37.8).
		rectPauseNormal = new Rect(Screen.width *.885f, Screen.height *.035f, Screen.height *0.1f, Screen.height *0.1f);
		rectPauseHover = new Rect(Screen.width *.87f, Screen.height *.025f, Screen.height *0.14f, Screen.height *0.14f);
		rectFireNormal = new Rect(Screen.width *.845f, Screen.height *.747f, Screen.width *0.14f, Screen.width *0.14f);
		rectFireHover = new Rect(Screen.width *.83f, Screen.height *.72f, Screen.width *0.18f, Screen.width *0.17f);
		rectSniperNormal = new Rect(Screen.width *.8f, Screen.height *.45f, Screen.height *0.18f, Screen.height *0.18f);
		rectSniperHover = new Rect(Screen.width *.79f, Screen.height *.43f, Screen.height *0.22f, Screen.height *0.22f);
		
		levelComplete = true;
		levelFailAds = true;
		Once = true;
		isGUI = true;
		LevelClearAds = true;
		isDeathAds = true;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("selectlevel" ,1);
		PlayerPrefs.Save ();
		isPauseAds=true;
		levelFailed=false;
		
		// timeScale is global and the dialogs leave it at 0, so every scene start restores it.
		Time.timeScale = 1;
		coinsTotal = 0;
		XpTotal = 0;
		minutes = 0;
		seconds = 0;
		fraction = 0;
		timerStyle.fontSize = (int)(Screen.width * 0.03);
		timerStyle.normal.textColor = Color.white;
		
		playerDeath = false;
		missionComplete = false;
		
		joystick.enabled = true;
		touchpad.SetActive (true);
		fireButton.SetActive (true);
		
		onDeath = false;
		isPause = false;
		score = 0;
		MAX_HEALTH = 1000;
		isSnipper = true;
		// Deferred by half a second, so colliderSet reads FireButton.enableHorse at that point
		// rather than during Start.
		Invoke ("colliderSet", 0.5f);
		noArrows = false;
		arrowsCheck=false;
		isCrossAim=false;
		weaponChange ();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}
	/// <summary>
	/// Only when mounted: it lifts the capsule centre to y=1.59 and hides the weapon button; on
	/// foot nothing changes.
	/// </summary>
	void colliderSet(){
		if (FireButton.enableHorse == true) {
			playerCapsule.center = new Vector3 (playerCapsule.center.x, 1.59f, playerCapsule.center.z);
			weaponbtn.SetActive(false);
		}
	}
	
	public void runAgain(){
		isRun = true;
	}

	public void rcmndWeaponDialogHide(){
		rcmndWeaponDialog.SetActive (false);
		Time.timeScale = 1;
		isGUI = true;
	}

	/// <summary>
	/// Freezes time and suspends OnGUI drawing while the no-arrow dialog is shown.
	/// </summary>
	public void noArrowDialogFunc(){
		Time.timeScale = 0;
		noArrowDialog.SetActive (true);
		isGUI = false;
	}

	public void noArrowTrue(){
		noArrowDialog.SetActive (false);
		noArrows = true;
	}
	public void rcmntWeponDlg(){
		rcmndWeaponDialog.SetActive (true);
		Time.timeScale = 0;
		isGUI = false;

	}

	public void levelCompfunc(){
		missionComplete = true;
	}

	public void levelfailfunc(){
		levelFailed = true;
		levelFailAds = true;
	}
	public void DeathDialogueBox() {
		onDeath = true;
	}
	/// <summary>
	/// Input gives the mouse y from the bottom but GUI rects measure from the top, so y is flipped.
	/// Each rect turns to hover only while a touch is active and the point lies inside the rect
	/// currently in use. Because that may already be the larger hover rect, a held touch near the
	/// edge keeps it enlarged.
	/// </summary>
	void HoverControl(){
		Vector2 mousePos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (rectPause.Contains (mousePos) && Input.touchCount > 0)
			rectPause = rectPauseHover;
		else
			rectPause = rectPauseNormal;
		if (rectFire.Contains (mousePos) && Input.touchCount > 0)
			rectFire = rectFireHover;
		else
			rectFire = rectFireNormal;
		if (rectSniper.Contains (mousePos) && Input.touchCount > 0)
			rectSniper = rectSniperHover;
		else
			rectSniper = rectSniperNormal;
	}
	void OnGUI(){
		HoverControl ();
		if (!(onDeath == true) && !(missionComplete == true) && !(isPause == true) && isGUI) {

			GUI.skin = guiSkin;
			
			// On foot with a bow, the crosshair is drawn only when bow2 and bow3 are inactive and
			// cross-aim is off; mounted, it is always drawn at the higher crossRectH.
			if (FireButton.enableHorse == false && FireButton.bowSelected == true) {
				if (bow3.activeSelf == false && bow2.activeSelf == false && isCrossAim == false)
					GUI.DrawTexture (crossRect, targetPointer);
			}
			else if(FireButton.enableHorse == true)
				GUI.DrawTexture (crossRectH, targetPointer);

			// The fire texture follows the same visibility rules as the crosshair and always uses
			// the hover image, whichever rect state is current.
			if (onDeath == false && missionComplete == false && isPause == false && isGUI) {
				if (!FireButton.enableHorse && FireButton.bowSelected){
					if (bow3.activeSelf == false && bow2.activeSelf == false && isCrossAim == false)
					GUI.DrawTexture(rectFire, FireTextureHover);
				}
				else if(FireButton.enableHorse)
					GUI.DrawTexture(rectFire, FireTextureHover);
			}
			
		} 
		
		// Health gone while the pause flag is set counts as death: audio is muted and playerDeath
		// is raised for other scripts.
		if (MAX_HEALTH <= 0 && isPause == true) {

			AudioListener.volume = 0;
			if(isPauseAds == true){
				isPauseAds=false;
			}
			playerDeath = true;
			
		} 
		
		// This block runs on every OnGUI pass while the flag stays set; only the ad is guarded by
		// levelComplete, and the other steps simply repeat.
		if (missionComplete == true) {
			if(levelComplete == true){
				if(PlayerPrefs.GetString("adsBlock") != "yes"){
					PlayerPrefs.SetString("HZShow", "false");
					PlayerPrefs.Save();
				}
				AdsManager.ShowAdmobInterstitial();
				levelComplete = false;
			}
			levelClearDialog.SetActive (true);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			playerDeath = true;
			touchpad.SetActive (false);
			fireButton.SetActive (false);
			pausebtn.SetActive(false);
			storebtn.SetActive(false);
			zoombtn.SetActive(false);
			weaponbtn.SetActive(false);
			roundTex.enabled = false;
			joystick.enabled = false;
			
			// Clearing scenes 2–6 unlocks one stored mode each, and scene 7 unlocks two; any other
			// scene unlocks nothing.
			if(Application.loadedLevel == 2)
				PlayerPrefs.SetString("Arcade2", "true");
			else if(Application.loadedLevel == 3)
				PlayerPrefs.SetString("Arcade3", "true");
			else if(Application.loadedLevel == 4)
				PlayerPrefs.SetString("Arcade4", "true");
			else if(Application.loadedLevel == 5)
				PlayerPrefs.SetString("Arcade5", "true");
			else if(Application.loadedLevel == 6)
				PlayerPrefs.SetString("ActionMode", "true");
			else if (Application.loadedLevel == 7) 
			{
				PlayerPrefs.SetString("DefenceMode", "true");
				PlayerPrefs.SetString("HuntingMode", "true");
			}

			PlayerPrefs.Save ();
			TopBar.SetActive (false);
			if(PlayerPrefs.GetString("adsBlock") != "yes"){
			}
		}
		
		// Hides every control and shows the fail dialog on each pass while levelFailed holds;
		// levelFailAds limits the interstitial to once.
		if (levelFailed == true) {

			touchpad.SetActive (false);
			fireButton.SetActive (false);
			pausebtn.SetActive(false);
			storebtn.SetActive(false);
			zoombtn.SetActive(false);
			weaponbtn.SetActive(false);
			roundTex.enabled = false;
			joystick.enabled = false;
			
			isGUI = false;
			Time.timeScale = 0;
			levelFailDialog.SetActive (true);
			AudioListener.volume = 0;
			touchpad.SetActive (false);
			fireButton.SetActive (false);
			TopBar.SetActive (false);
			if (levelFailAds == true) {
			AdsManager.ShowAdmobInterstitial();
				if(PlayerPrefs.GetString("adsBlock") != "yes"){
				PlayerPrefs.SetString("HZShow", "false");
				PlayerPrefs.Save();
			}
			levelFailAds = false;
			}
		} 
		
	}

	/// <summary>
	/// Swaps to the store camera and freezes time; canvasCamSet then retargets the canvas once
	/// TopBar is hidden and storeGrafix is shown.
	/// </summary>
	public void StoreBtnFunc(){
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		TopBar.SetActive (false);
		storeGrafix.SetActive (true);
		storeCam.SetActive (true);
		playerCam.SetActive (false);
		Time.timeScale = 0;
		isGUI = false;
		// On scene 1 the no-arrow dialog is left as it is; elsewhere it is hidden, and in every
		// scene noArrows is set.
		if(Application.loadedLevel != 1)
			noArrowDialog.SetActive (false);
		noArrows = true;
		if(PlayerPrefs.GetString("adsBlock") != "yes"){
		}
	}

	/// <summary>
	/// Unlike StoreBtnFunc, this leaves isGUI and noArrows untouched.
	/// </summary>
	public void WeaponBtnFunc(){
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		TopBar.SetActive (false);
		weaponGrafix.SetActive (true);
		storeCam.SetActive (true);
		playerCam.SetActive (false);
		Time.timeScale = 0;
	}

	/// <summary>
	/// BowPick 0 shows bow4, 1 shows bow2, 2 shows bow3 and 3 shows bow1. GetInt returns 0 for a
	/// missing key, so the default is bow4. Any other value leaves the bows as they are.
	/// </summary>
	public void weaponChange(){
		if (PlayerPrefs.GetInt ("BowPick") == 0) {
			bow1.SetActive (false);
			bow2.SetActive (false);
			bow3.SetActive (false);
			bow4.SetActive (true);
		}
		else if(PlayerPrefs.GetInt ("BowPick") == 1){
			bow1.SetActive (false);
			bow2.SetActive (true);
			bow3.SetActive (false);
			bow4.SetActive (false);
		}
		else if(PlayerPrefs.GetInt ("BowPick") == 2){
			bow1.SetActive (false);
			bow2.SetActive (false);
			bow3.SetActive (true);
			bow4.SetActive (false);
		}
		else if(PlayerPrefs.GetInt ("BowPick") == 3)
		{
			bow1.SetActive (true);
			bow2.SetActive (false);
			bow3.SetActive (false);
			bow4.SetActive (false);
		}
	}

	public void BundlePkgsActive(){
		bundlePkgs.SetActive (true);
		Time.timeScale = 0;
	}

	public void BundlePkgsBack(){
		bundlePkgs.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Toggles the static isSnipper flag, which Start set to true.
	/// </summary>
	public void Zoom(){
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		isSnipper = !isSnipper;
	}
	/// <summary>
	/// Hides every control and mutes audio; resume reverses each of these steps.
	/// </summary>
	public void pauseButton(){
		AdsManager.ShowAdmobInterstitial();
		
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		isPause = true;
		pauseDialog.SetActive (true);
		Time.timeScale = 0;

		AudioListener.volume = 0;
		touchpad.SetActive (false);
		fireButton.SetActive (false);
		pausebtn.SetActive(false);
		storebtn.SetActive(false);
		zoombtn.SetActive(false);
		weaponbtn.SetActive(false);
		roundTex.enabled = false;
		joystick.enabled = false;

		
		if(PlayerPrefs.GetString("adsBlock") != "yes"){
			PlayerPrefs.SetString("HZShow", "false");
			PlayerPrefs.Save();
		}
			TopBar.SetActive (false);
	}
	/// <summary>
	/// Restores time and volume, which are global and were zeroed by the end dialog, before
	/// leaving. Scenes 2–8 load the next index and add 1000 coins; any other scene loads nothing,
	/// but coins and arrows are still saved.
	/// </summary>
	public void next(){
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);

			Time.timeScale = 1;
			AudioListener.volume = 1;

		missionComplete =false;
		pauseDialog.SetActive (false);
		levelFailDialog.SetActive (false);
		levelClearDialog.SetActive (false);
		TopBar.SetActive (true);
		if (Application.loadedLevel == 2) {
			Application.LoadLevel(3);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		} else if (Application.loadedLevel == 3) {
			Application.LoadLevel(4);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
			
		} else if (Application.loadedLevel == 4) {
			Application.LoadLevel(5);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		} else if (Application.loadedLevel == 5) {
			Application.LoadLevel(6);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		} else if (Application.loadedLevel == 6) {
			Application.LoadLevel(7);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		} else if (Application.loadedLevel == 7) {
			Application.LoadLevel(8);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		} else if (Application.loadedLevel == 8) {
			Application.LoadLevel(9);
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		}
		
		// Tops stored arrows up to at least 24: a saved 10 becomes 24 and is written back, while a
		// saved 30 is loaded unchanged.
		if(PlayerPrefs.GetInt("noOfArrowss")<24)
		{
			StatsControl.noOfArrows = 24;
						PlayerPrefs.SetInt ("noOfArrowss", StatsControl.noOfArrows);
						PlayerPrefs.Save ();
		}
		else
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
		
		PlayerPrefs.SetInt ("totalCoins", StatsControl.noOfCoins);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Reloads the current scene, clearing the end-state flags first because they are static, and
	/// applies the same arrow top-up as next.
	/// </summary>
	public void restart(){
		AdsManager.ShowAdmobInterstitial();
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		levelFailed = false;
		missionComplete = false;
		pauseDialog.SetActive (false);
		levelFailDialog.SetActive (false);
		levelClearDialog.SetActive (false);
		TopBar.SetActive (true);
		Debug.Log(Application.loadedLevel);
		Application.LoadLevel (Application.loadedLevel);
		
		if(PlayerPrefs.GetInt("noOfArrowss")<24)
		{
			StatsControl.noOfArrows = 24;
						PlayerPrefs.SetInt ("noOfArrowss", StatsControl.noOfArrows);
						PlayerPrefs.Save ();
		}
		else
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
		FireButton.control = true;
		
	}
	
	/// <summary>
	/// Returns to scene 0, setting LiveMenu.isLevelSelect and clearing the static end-state flags,
	/// which would otherwise survive the load.
	/// </summary>
	public void menu(){
		AdsManager.ShowAdmobInterstitial();
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel(0);
		LiveMenu.isLevelSelect = true;
		levelFailed = false;
		missionComplete = false;
		pauseDialog.SetActive (false);
		levelFailDialog.SetActive (false);
		levelClearDialog.SetActive (false);
		TopBar.SetActive (true);
		FireButton.control = true;
		
		levelComplete = true;
		
	}
	
	/// <summary>
	/// Undoes pauseButton; the weapon button comes back only on foot, matching colliderSet, which
	/// hides it when mounted.
	/// </summary>
	public void resume(){
		if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 0.2f);
		AudioListener.volume = 1;
		touchpad.SetActive (true);
		fireButton.SetActive (true);
		Time.timeScale = 1;
		isGUI = true;
		isPause = false;
		pauseDialog.SetActive (false);
		pausebtn.SetActive(true);
		storebtn.SetActive(true);
		zoombtn.SetActive(true);
		if(!FireButton.enableHorse)
			weaponbtn.SetActive(true);
		roundTex.enabled = true;
		joystick.enabled = true;
		
		
		TopBar.SetActive (true);
		
	}
	/// <summary>
	/// Only raises the flag; OnGUI shows the level-clear dialog on its next pass.
	/// </summary>
	public void okbuttonfunc(){
		missionComplete = true;
	}
}
