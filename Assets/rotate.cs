/*
 * Orbits the object around a target. One-finger drags change yaw and pitch in Update. LateUpdate
 * then turns those angles, and a distance clamped between distanceMin and distanceMax, into the
 * rotation and position. The scroll wheel and a two-finger pinch change the distance.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class rotate : MonoBehaviour {
	
	public Transform target;
	
	public float distanceMin = 10f;
	public float distanceMax = 15f;

	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1f;

	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public int yMinLimit = -40;
	public int yMaxLimit = 40;

	private float x = 0.0f;
	private float y = 0.0f;
	
	private float prevX;
	private float newX;
	
	private float distanceCurrent;
	
	public float startTime;
	public Vector2 startPos;
	public Matrix4x4 calibrationMatrix;
	
	// Use this for initialization
	void Start () {
	calibrateAccelerometer();
	
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		distanceCurrent = distanceInitial;

		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0)
	     {
	         Touch finger = Input.touches[0];
	         // Half the drag in pixels becomes degrees; dragging up lowers the pitch.
	         x += (finger.deltaPosition.x)/2;
	         y -= (finger.deltaPosition.y)/2;
	         
	         switch (finger.phase) 
	         {
		         case TouchPhase.Began:
		         	prevX = finger.position.x;
		         	break;
		         case TouchPhase.Ended :
		         	newX = finger.position.x;
		         	break;
	         }
	         
	     }
	}
	

	void LateUpdate () {
		if (target) {
		
		// Yaw drifts one degree every frame: up when the last touch ended right of where it began,
		// down otherwise, including before any touch.
		if (prevX < newX) {
			x += 1;
		} else {
		x -= 1;
		}
		
			distanceCurrent -=  (Input.GetAxis("Mouse ScrollWheel") * scrollSpeed);
			
		if(Input.touchCount > 1) {
	         // Store both touches.
	         Touch touchZero = Input.GetTouch(0);
	         Touch touchOne = Input.GetTouch(1);
	
	         // Find the position in the previous frame of each touch.
	         Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
	         Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
	
	         // Find the magnitude of the vector (the distance) between the touches in each frame.
	         float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
	
	         float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
	
	         // Find the difference in the distances between each frame.
	         float deltaMagnitudeDiff = touchDeltaMag - prevTouchDeltaMag;
	         
	         // Spreading the fingers apart moves the camera closer; e.g. a spread 20 pixels wider
	         // subtracts 10.
	         distanceCurrent -= (deltaMagnitudeDiff/2);
	          
	     }		
		
			distanceCurrent = Mathf.Clamp (distanceCurrent, distanceMin, distanceMax);

			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);

			
            // The camera sits 0.5 up and distanceCurrent behind the target in the rotated frame.
            Vector3 position = rotation * new Vector3(0.0f, 0.5f, -distanceCurrent) + target.position;
            
            transform.rotation = rotation;
            transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps only once by 360 before clamping, so -370 becomes -10 and is then clamped to the
	/// limits.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	public virtual void  calibrateAccelerometer (){
	}
	
	/// <summary>
	/// Applies the matrix's rotation and scale, but not its translation, to the vector.
	/// </summary>
	public virtual Vector3  getAccelerometer ( Vector3  accelerator  ){
		return calibrationMatrix.MultiplyVector(accelerator);
	}
}
