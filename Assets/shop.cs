using UnityEngine;

[System.Serializable]
public class shop : MonoBehaviour {
	
	public static float MAX_HEALTH = 1000;
	public static int blinkCount;

	/// <summary>
	/// showHK and hideHK schedule each other half a second apart; the static blinkCount ends the
	/// chain at 5.
	/// </summary>
	public virtual void  showHK (){
	blinkCount++;
		if(blinkCount < 5)
			Invoke("hideHK",0.5f);
			
	}
	
	public virtual void  hideHK (){
		
		Invoke("showHK",0.5f);
	}
}
