using UnityEngine;

/// <summary>
/// The fire button's script. Its static flags hold the weapon, control and shot state that the
/// player, wave and store scripts share; Start sets a level's starting state.
/// </summary>
public class FireButton : MonoBehaviour {

	public static bool enableHorse;
	public static bool bowSelected;
	public static bool swordSelected;
	public static bool noWeaponSelected;
	public static bool fireSelected;
	public static bool control;
	public static bool isZero;
	public static bool isStringSound;
	public static bool general;
	public static bool check;
	public static bool controller1;
	public static bool ShootAnim;
	public static bool playIdleNow;
	public static bool invers;
	public static bool fireTexChange;
	public static bool jump;
	public static bool getOn;
	public static bool isSpeedOne;
	/// <summary>
	/// The equipped arrow, as Store's index: 0 the free arrow, 1-5 the bought ones.
	/// </summary>
	public static int weaponCountArrow;

	public GameObject arrow1;
	public GameObject arrow2;
	public Material[] arrowsNew;

	void Start () {
		bowSelected = true;
		swordSelected = false;
		noWeaponSelected = false;
		fireSelected = false;
		jump = false;
		control = true;
		playIdleNow = true;
		// Scene 4 is the mounted level.
		enableHorse = Application.loadedLevel == 4;
		// An arrow equipped in the menu's store, where no fire button is told, is taken here.
		int pick = PlayerPrefs.GetInt("ArrowPick");
		if (pick >= 1 && pick <= 5) {
			weaponCountArrow = pick;
			ArrowChange();
		}
	}

	/// <summary>
	/// Gives the in-game arrow the look of the equipped arrow, as the store's preview does: model
	/// arrow1 with material arrowsNew[x], arrow 5 taking arrowsNew[0].
	/// </summary>
	public void ArrowChange () {
		arrow2.SetActive(false);
		arrow1.SetActive(true);
		arrow1.transform.GetChild(0).renderer.material = arrowsNew[weaponCountArrow == 5 ? 0 : weaponCountArrow];
	}

	/// <summary>
	/// Brings back the free arrow.
	/// </summary>
	public void ArrowChangeNew () {
		arrow1.SetActive(false);
		arrow2.SetActive(true);
	}
}
