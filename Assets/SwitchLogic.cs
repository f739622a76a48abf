/*
 * Each frame, once no object tagged EnemyArcher1 remains and check is true, this turns on the
 * three arrows and three switch triggers together.
 */
using UnityEngine;

[System.Serializable]
public class SwitchLogic : MonoBehaviour {

	public GameObject arrow1,arrow2,arrow3,switchTrigger1,switchTrigger2,switchTrigger3;

	public bool check=false;

	// Use this for initialization
	public void Start () {
		check=false;
	}
	public void  Update ()
	{
		
		GameObject[] gos = GameObject.FindGameObjectsWithTag("EnemyArcher1"); 
		
		if((gos.Length==0)&&(check))
		{
		arrow1.SetActive(true);
		arrow2.SetActive(true);
		arrow3.SetActive(true);
		switchTrigger1.SetActive(true);
		switchTrigger2.SetActive(true);
		switchTrigger3.SetActive(true);
		// Clearing check stops the activation from repeating on later frames.
		check=false;
		}
	}
}
