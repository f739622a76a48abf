/*
 * Turns the object toward the first point at start, toward the second after 3 seconds and toward
 * the third after 5 seconds. While it faces the third point, Time.timeScale is set to 0.7 each
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class lookat : MonoBehaviour {

	public GameObject FirstPoint;
	public GameObject SecondPoint;
	public GameObject ThirdPoint;
	
	public bool isPoint1;
	public bool isPoint2;
	public bool isPoint3;

	// Use this for initialization
	void  Start (){
	
	isPoint1 = true;
	isPoint2 = false;
	isPoint3 = false;
	
	Invoke("enemy5",5);
	Invoke("enemy3",3);
	
	}
	
	// Update is called once per frame
	void  Update (){
	
	
	if(isPoint2)
		transform.LookAt (SecondPoint.transform);

		if(isPoint3) {
		
			transform.LookAt (ThirdPoint.transform);
			Time.timeScale = 0.7f;
		}
		
		if(isPoint1)
			transform.LookAt (FirstPoint.transform);
	
	}
	
	public virtual void enemy3 ()
	{
	isPoint1 = false;
	isPoint2 = true;
	isPoint3 = false;
	}
	
	public virtual void enemy5 ()
	{
	isPoint1 = false;
	isPoint2 = false;
	isPoint3 = true;
	}
}
