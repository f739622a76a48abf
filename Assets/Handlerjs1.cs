/*
 * Each frame, reads the saved "waveis" integer and turns on exactly one of SmoothLookAttt1's ten
 * static isPoint flags for values 0 to 9, leaving them unchanged for any other value. While the
 * ArcherPlayer crouch clip is between 50% and 80% of its length, it re-enables aiming, the fire
 * button and movement, and with the bow selected it resets FireButton's static shot state. The
 * first frame a wave from 1 to 10 is seen, it disables movement and removes the fire button,
 * either at once or through FireFalse after 0.1 seconds; the check flags keep that to once per
 * wave. Because the crouch block runs first, later crouch frames turn those components back on.
 */
using UnityEngine;

[System.Serializable]
public class Handlerjs1 : MonoBehaviour {
	/// <summary>
	/// Public statics, so every instance and any other script share one value; Start zeroes both
	/// whenever a component of this class starts.
	/// </summary>
	[System.NonSerialized]
	public static int count;
	/// <summary>
	/// Must carry both SmoothLookAttt1 and PlayerRelativeControl; the as-casts yield null if either
	/// is missing, and setting enabled on null throws.
	/// </summary>
	public GameObject player;
	[System.NonSerialized]
	public static int deadCount;
	/// <summary>
	/// Must carry a FireButton component, which Update and FireFalse switch on and off.
	/// </summary>
	public GameObject fireBtn;
	/// <summary>
	/// One-shot latches for wave values 1 to 10, checkN for wave N. Start arms them all; the wave
	/// block clears one the first frame its wave is read, so each disable runs once per wave value
	/// per component lifetime, even if that wave value comes back.
	/// </summary>
	public bool check1;
	public bool check2;
	public bool check3;
	public bool check4;
	public bool check5;
	public bool check6;
	public bool check7;
	public bool check8;
	public bool check9;
	public bool check10;
	
	/// <summary>
	/// Runs before the first Update, so the latches are armed before any wave is checked.
	/// </summary>
	public virtual void  Start (){
		count = 0;
		deadCount = 0;
		check1 = true;
		check2 = true;
		check3 = true;
		check4 = true;
		check5 = true;
		check6 = true;
		check7 = true;
		check8 = true;
		check9 = true;
		check10 = true;
	}
	
	public virtual void  Update (){
		// PlayerPrefs.GetInt returns 0 when the key is absent, so a fresh save lands here and aims
		// at point 1. Wave value N selects isPoint N+1; e.g. waveis 3 sets only isPoint4.
		if (PlayerPrefs.GetInt("waveis") == 0) {
			SmoothLookAttt1.isPoint1 = true;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 1) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = true;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 2) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = true;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 3) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = true;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 4) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = true;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 5) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = true;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 6) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = true;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 7) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = true;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 8) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = true;
			SmoothLookAttt1.isPoint10 = false;
		} else if (PlayerPrefs.GetInt("waveis") == 9) {
			SmoothLookAttt1.isPoint1 = false;
			SmoothLookAttt1.isPoint2 = false;
			SmoothLookAttt1.isPoint3 = false;
			SmoothLookAttt1.isPoint4 = false;
			SmoothLookAttt1.isPoint5 = false;
			SmoothLookAttt1.isPoint6 = false;
			SmoothLookAttt1.isPoint7 = false;
			SmoothLookAttt1.isPoint8 = false;
			SmoothLookAttt1.isPoint9 = false;
			SmoothLookAttt1.isPoint10 = true;
		}
		// The negated OR is true only for 0.5 < normalizedTime < 0.8: at 0.6 the block runs, at
		// 0.5 or 0.9 it does not. GameObject.Find returns null when no active object has that
		// name, and the property access then throws, so ArcherPlayer and its crouch state must
		// exist.
		if (!((GameObject.Find("ArcherPlayer").animation["archerCrouch_Take 001"].normalizedTime <= 0.5f) || (GameObject.Find("ArcherPlayer").animation["archerCrouch_Take 001"].normalizedTime >= 0.8f))) {
			// Only with the bow selected are FireButton's static flags reset and the shoot clip's
			// speed set back to 1.
			if (FireButton.bowSelected) {
				PlayerRelativeControl.idleset = true;
				FireButton.isZero = false;
				FireButton.isStringSound = true;
				FireButton.general = false;
				FireButton.check = true;
				GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1;
			}
			(player.GetComponent(typeof(SmoothLookAttt1)) as SmoothLookAttt1).enabled = true;
			(fireBtn.GetComponent(typeof(FireButton)) as FireButton).enabled = true;
			(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = true;
		}
		// Wave 10 has a latch here but no isPoint branch above.
		if (PlayerPrefs.GetInt("waveis") == 1) {
			if (check1) {
				// Invoke calls FireFalse by its name string after 0.1 seconds, so renaming that
				// method breaks this call without a compile error.
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check1 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 2) {
			if (check2) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check2 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 3) {
			if (check3) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check3 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 4) {
			if (check4) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check4 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 5) {
			// Wave 5 disables the fire button immediately rather than through a delayed FireFalse.
			if (check5) {
				(fireBtn.GetComponent(typeof(FireButton)) as FireButton).enabled = false;
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check5 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 6) {
			if (check6) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check6 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 7) {
			if (check7) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check7 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 8) {
			if (check8) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check8 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 9) {
			if (check9) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check9 = false;
			}
		} else if (PlayerPrefs.GetInt("waveis") == 10) {
			if (check10) {
				Invoke("FireFalse", 0.1f);
				(player.GetComponent(typeof(PlayerRelativeControl)) as PlayerRelativeControl).enabled = false;
				check10 = false;
			}
		}
	}
	
	/// <summary>
	/// Target of the delayed Invoke calls in Update; it only switches FireButton off, and a later
	/// crouch frame in Update can switch it back on.
	/// </summary>
	public virtual void  FireFalse (){
		(fireBtn.GetComponent(typeof(FireButton)) as FireButton).enabled = false;
	}
	
	public virtual void  Main (){
	}
}
