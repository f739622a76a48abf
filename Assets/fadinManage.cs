/*
 * Plays an ending once lastFight's static SpiderHealth reaches zero. Three seconds later a chain
 * of Invoke calls alternates fadeOut and fadeIn, showing SecondLastImg, then LastImg, then
 * moreBattle, and finally loads scene 0. check stops Update from starting the chain twice.
 */
using UnityEngine;

public class fadinManage : MonoBehaviour {

	public GameObject SecondLastImg;
	public GameObject LastImg;
	public GameObject moreBattle;
	public bool check;
	public FadeInOut fade;

	void Start () {
		// Statics persist across scenes, so a leftover zero would start the ending at once.
		lastFight.SpiderHealth = 5;
		check = true;
	}

	void Update () {
		if (lastFight.SpiderHealth <= 0 && check) {
			Invoke("first",3);
			check = false;
		}
	}

	/// <summary>
	/// Clears GameController.isGUI so the HUD stops drawing over the ending images.
	/// </summary>
	public void second(){
		GameController.isGUI = false;
		fade.fadeIn();
		Invoke("third",4);
		SecondLastImg.SetActive(true);
		LastImg.SetActive(false);
	}

	public void first(){
		fade.fadeOut();
		Invoke("second",3);
	}

	public void third(){
		fade.fadeOut();
		Invoke("fourth",3);
	}

	public void fourth(){
		fade.fadeIn();
		Invoke("fifth",4);
		SecondLastImg.SetActive(false);
		LastImg.SetActive(true);
	}

	public void fifth(){
		fade.fadeOut();
		Invoke("sixth",3);
	}

	public void sixth(){
		LastImg.SetActive(false);
		moreBattle.SetActive(true);
		fade.fadeIn();
		Invoke ("seventh",3);
	}

	public void seventh(){
		fade.fadeOut();
		Invoke("eight",3);
	}

	public void eight(){
		Application.LoadLevel(0);
	}
}
