using UnityEngine;

[System.Serializable]
public class GuiInsetLayout : MonoBehaviour {
	
	GUITexture gui2;
	Rect defaultRect;
	
	// Use this for initialization
	void  Start (){
	gui2  = (GUITexture)GetComponent(typeof(GUITexture));
	// The inset is computed from the screen size only here, so a later resolution change keeps the
	// old layout.
	Rect inset = gui2.pixelInset;
	inset.x = Screen.width*0.35f;
	inset.y = Screen.height*0.05f;
	inset.width = Screen.width*0.7f;
	inset.height = Screen.height;
	gui2.pixelInset = inset;
	defaultRect = gui2.pixelInset;
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
