/*
 * Each frame points the canvas at the player camera while the top bar shows, or at the store
 * camera while the shop graphics show; with neither active, it keeps its last camera.
 */
using UnityEngine;

public class canvasCamSet : MonoBehaviour {

	public Canvas myCanvas;
	public Camera playerCam;
	public Camera storeCam;
	public GameObject topBar;
	public GameObject shopGrafix;
	
	void Start () {
	
	}

	void Update () {
		if (topBar.activeSelf) {
			myCanvas.worldCamera = playerCam;
		}
		else if (shopGrafix.activeSelf) {
			myCanvas.worldCamera = storeCam;
		}
	}
}
