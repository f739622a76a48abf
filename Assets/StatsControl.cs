/*
 * Loads per-scene counters from PlayerPrefs into static fields that other scripts share, and
 * copies them into UI labels every frame. Start picks the arrow stock for the saved ArrowPick type
 * and falls back to a per-scene default. The button handlers pause by setting Time.timeScale to 0
 * and clearing GameController.isGUI, and resume by restoring both. Coin bundles are saved at once.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StatsControl : MonoBehaviour {
	
	/// <summary>
	/// Set here only for scenes 7, 8 and 9 (20, 30 and 40); other scenes keep the value the static
	/// already held.
	/// </summary>
	public static int noOfEnemiesTotal;
	public static int noOfEnemies;
	public static int noOfCoins;
	public static int noOfArrows;
	
	/// <summary>
	/// Per-type arrow stocks, chosen by ArrowPick in Start and by Store.x in Update; each is
	/// reloaded from the PlayerPrefs key of the same name.
	/// </summary>
	public static int noOfArrows0;
	public static int noOfArrows1;
	public static int noOfArrows2;
	public static int noOfArrows3;
	public static int noOfArrows4;
	public static int noOfArrows5;

	public static int noOfSwords;
	public static int noOfHealthkit;
	public static int enfPrctce;
	
	public GameObject enufPrctsDialog;
	public GameObject BundlesGrafix;
	public GameObject StoreGrafix;
	
	public Text noOfEnemiesText;
	public Text coinsText;
	public Text coinsTextForStore;
	public Text coinsTextForBundle;
	public Text arrowsText;
	public Text arrowsTextForStore;
	public Text healtKitText;
	public Text healtKitTextForStore;
	
	public GameController gameController;
	
	public static int isActive;

	void Start() {
	isActive = 1;
	// Scenes 2 to 6 always reset type-0 arrows to 5 and save that, so each entry into them starts
	// with a fresh stock.
	if(Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
		noOfArrows = noOfArrows0 = 5;
		PlayerPrefs.SetInt("noOfArrows0", noOfArrows0);
		PlayerPrefs.Save();
	}

	else if (Application.loadedLevel != 1 && PlayerPrefs.GetInt("noOfArrows") < 24) {
		// In other scenes except 1, a saved "noOfArrows" below 24 puts type 0 at 24, saved under
		// "noOfArrows0".
		noOfArrows = noOfArrows0 = 24;
		PlayerPrefs.SetInt("noOfArrows0", noOfArrows0);
		PlayerPrefs.Save();
	}
	
	else
		noOfArrows = noOfArrows0 = PlayerPrefs.GetInt("noOfArrows");

	noOfHealthkit = PlayerPrefs.GetInt("noOfHealthKit");
	
	if(Application.loadedLevel == 9) {
	noOfEnemies = 0;
	noOfEnemiesTotal = 40;
	}
	
	else if(Application.loadedLevel == 8) {
	noOfEnemies = 0;
	noOfEnemiesTotal = 30;
	}
	
	else if(Application.loadedLevel == 7) {
	noOfEnemies = 0;
	noOfEnemiesTotal = 20;
	}

	// Reloading here replaces the noOfArrows0 assigned above with the saved value, which those
	// branches have just written.
	noOfArrows0 = PlayerPrefs.GetInt("noOfArrows0");
	noOfArrows1 = PlayerPrefs.GetInt("noOfArrows1");
	noOfArrows2 = PlayerPrefs.GetInt("noOfArrows2");
	noOfArrows3 = PlayerPrefs.GetInt("noOfArrows3");
	noOfArrows4 = PlayerPrefs.GetInt("noOfArrows4");
	noOfArrows5 = PlayerPrefs.GetInt("noOfArrows5");

	// Takes the stock of the ArrowPick type. An empty stock becomes 5 in scenes 2 to 6, or 24 in
	// other scenes except 1, for this session only. An ArrowPick outside 0 to 5 keeps the value
	// set above.
	if(PlayerPrefs.GetInt("ArrowPick") == 0) {
		noOfArrows = noOfArrows0;
		if(noOfArrows == 0)
			if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	else if (PlayerPrefs.GetInt("ArrowPick") == 1) {
		noOfArrows = noOfArrows1;
		if(noOfArrows == 0)
			if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	else if (PlayerPrefs.GetInt("ArrowPick") == 2) {
		noOfArrows = noOfArrows2;
		if(noOfArrows == 0)
			if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	else if (PlayerPrefs.GetInt("ArrowPick") == 3) {
		noOfArrows = noOfArrows3;
		if(noOfArrows == 0)
		if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	else if (PlayerPrefs.GetInt("ArrowPick") == 4) {
		noOfArrows = noOfArrows4;
		if(noOfArrows == 0)
		if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	else if (PlayerPrefs.GetInt("ArrowPick") == 5) {
		noOfArrows = noOfArrows5;
		if(noOfArrows == 0)
		if (Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6) {
				noOfArrows = 5;
			}
			else if (Application.loadedLevel != 1) {
				noOfArrows = 24;
			}
	}
	
	noOfCoins = PlayerPrefs.GetInt("totalCoins");
	enfPrctce = 0;
	}
	
	void Update () {
	
		coinsTextForBundle.text = noOfCoins.ToString();
		
		
		// Raising the counter to 16 opens the dialog only once, until Start resets it to 0.
		if(enfPrctce == 15) {
		
			Time.timeScale = 0;
			GameController.isGUI = false;
			enufPrctsDialog.SetActive(true);
			enfPrctce++;
		}
	
	// Coin labels read the saved total, not noOfCoins, so they show what was last saved.
	coinsTextForStore.text = coinsText.text = PlayerPrefs.GetInt("totalCoins").ToString();

	if(Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9) {

		arrowsText.text = noOfArrows.ToString();
	}
	
	// While the store's arrow window is open, the label is made opaque. It shows the stock of the
	// type Store.x selects, and outside scene 1 the in-game label shows it too. Otherwise it is
	// hidden through alpha 0.
	if(Store.ArrowWind && StoreGrafix.activeSelf) {
		Color shownColor = arrowsTextForStore.color;
		shownColor.a = 1;
		arrowsTextForStore.color = shownColor;
		if(Store.x == 0)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows0.ToString();
			else
				arrowsTextForStore.text = noOfArrows0.ToString();
		else if(Store.x == 1)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows1.ToString();
			else
				arrowsTextForStore.text = noOfArrows1.ToString();
		else if(Store.x == 2)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows2.ToString();
		else 
				arrowsTextForStore.text = noOfArrows2.ToString();
		else if(Store.x == 3)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows3.ToString();
			else 
				arrowsTextForStore.text = noOfArrows3.ToString();
		else if(Store.x == 4)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows4.ToString();
			else
				arrowsTextForStore.text = noOfArrows4.ToString();
		else if(Store.x == 5)
			if (Application.loadedLevel != 1)
				arrowsTextForStore.text = arrowsText.text = noOfArrows5.ToString();
			else
				arrowsTextForStore.text = noOfArrows5.ToString();
	} else {
		Color hiddenColor = arrowsTextForStore.color;
		hiddenColor.a = 0;
		arrowsTextForStore.color = hiddenColor;
	}
	
	// Only scenes 7 and 8 also update the in-game health-kit label.
	if(Application.loadedLevel == 7 || Application.loadedLevel == 8) {
		healtKitTextForStore.text = healtKitText.text = noOfHealthkit.ToString();
	} else
		healtKitTextForStore.text = noOfHealthkit.ToString();
	
	// Shows kills over target, e.g. "3/20" in scene 7.
	noOfEnemiesText.text = noOfEnemies + "/" + noOfEnemiesTotal;
	

	
	if(enufPrctsDialog.activeSelf && Input.GetKeyUp(KeyCode.Escape))
			enfPrctsHide();
	}

	public void enfprctsNext( ) {
		Application.LoadLevel(2);
	}
	
	public void BundlePkgsActive () {
		
		BundlesGrafix.SetActive(true);
		Time.timeScale = 0;
		GameController.isGUI = false;

	}
	
	public void enfPrctsHide () {
		
		enufPrctsDialog.SetActive(false);
		GameController.isGUI = true;
		Time.timeScale = 1;

	}
	
	/// <summary>
	/// Each bundle adds a fixed amount and saves "totalCoins"; e.g. 1000 coins plus bundle 1 gives
	/// 6000.
	/// </summary>
	public void Bundle1Func () {
		
		noOfCoins += 5000;
		PlayerPrefs.SetInt("totalCoins", noOfCoins);
		PlayerPrefs.Save();

	}
	
	public void Bundle2Func () {
		
		noOfCoins += 12000;
		PlayerPrefs.SetInt("totalCoins", noOfCoins);
		PlayerPrefs.Save();

	}
	
	public void Bundle3Func () {
		
		noOfCoins += 30000;
		PlayerPrefs.SetInt("totalCoins", noOfCoins);
		PlayerPrefs.Save();

	}
	
	public void InappBackFunc () {
		
		BundlesGrafix.SetActive(false);
		
		// GUI returns only if the store is closed; time resumes either way.
		if(!StoreGrafix.activeSelf)
			GameController.isGUI = true;
		Time.timeScale = 1;
	}
}
