using UnityEngine;

[System.Serializable]
public class stickToEnemy : MonoBehaviour {

	
	public Transform stickTo;
	public bool disabled;
	
	Vector3 resetPosition ;
	
	// Use this for initialization
	void  Start (){
	
		resetPosition = transform.localPosition;

	}
	
	
	
	// Update is called once per frame
	void  Update (){
		
	// When disabled, the object returns to its start local position every frame. Otherwise it
	// follows stickTo, which must be assigned.
	if(disabled) {
			
		transform.localPosition = resetPosition;

	}
	
	else
		transform.position = stickTo.position;
		
	}
}
