/*
 * Moves a CharacterController player each frame and chooses which clips the "ArcherPlayer" and
 * horse Animation components play. Input comes from a move joystick (or the Horizontal/Vertical
 * axes in the Windows editor), a rotate joystick and calibrated accelerometer tilt. Update reads
 * static flags owned by FireButton and other classes (weapon choice, horse mode, fire, jump,
 * hits). It shows or hides weapons, mounts or dismounts the horse, applies tilt, then picks one
 * movement branch by the dominant stick axis and calls one animation helper for it. A static
 * countdown, myTimer, is reset to 3 whenever the stick is centred, so sustained movement starts at
 * run speed and drops to walk speed once it runs out. Start must run first, since it caches the
 * transform and controller and assigns animation layers that the cross-fades rely on.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]

public class PlayerRelativeControl : MonoBehaviour
{
	public Joystick moveJoystick;	
	public Joystick rotateJoystick;	
	public int countPos;
	/// <summary>
	/// Static, so it is shared by every instance: accelerometer input is multiplied by it to give
	/// degrees of turn per frame. Start sets it to 2 and tiltSpeedSet raises it to 4.
	/// </summary>
	public static int tiltSpeed;
	public GameController gameController;
	public bool isStop;
	public Vector3 tempVector;
	/// <summary>
	/// Static gate for the idle cross-fade in Update; true from Start until idlesetfunc clears it,
	/// so that cross-fade is issued only in that window.
	/// </summary>
	public static bool idleset;
	public static bool controller1;
	/// <summary>
	/// Static flag set true on every frame the move stick is off centre; in this class only Start
	/// sets it back to false.
	/// </summary>
	public static bool camAdjust;
	public Transform cameraPivot;  
	public static bool check;
	/// <summary>
	/// These multiply a unit-length direction. forwardSpeed is further scaled by 1, 1.5 or 2
	/// depending on the run timer and horse mode.
	/// </summary>
	public float forwardSpeed = 1.0f;	
	public float backwardSpeed = 1.0f;	
	public float sidestepSpeed = 1.0f;
	public float jumpSpeed = 8.0f;
	/// <summary>
	/// Scales the horizontal move while airborne; with 0.25, a 1.5 run component becomes 0.375.
	/// </summary>
	public float inAirMultiplier = 0.25f;

	/// <summary>
	/// Per-axis degrees per second for the rotate stick: stick x 0.5 times 50 is 25, and after
	/// multiplying by a 0.02 s frame it gives 0.5 in camRotation.x.
	/// </summary>
	public Vector2 rotationSpeed = new Vector2(50,25);	

	public Vector2 absJoyPos = Vector2.zero;
	
	
	private Transform thisTransform;
	private CharacterController character;
	
	
	private Vector3 cameraVelocity;
	
	
	/// <summary>
	/// Collects gravity while airborne and is added to each move; it is zeroed once the controller
	/// reports grounded after a move.
	/// </summary>
	private Vector3 velocity; 
	

	public AnimationClip reverseShootAnim;
	
	public AnimationClip runPlayerWithoutWeaponForwAnim;
	public AnimationClip runPlayerWithSwordForwAnim;
	public AnimationClip runPlayerWithBowForwAnim;

	public AnimationClip runPlayerWithoutWeaponBackAnim;
	public AnimationClip runPlayerWithSwordBackAnim;
	public AnimationClip runPlayerWithBowBackAnim;

	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;

	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;

	public AnimationClip attackPlayerWithBowAnim;
	
	public AnimationClip runPlayerWithoutWeaponRightAnim;
	public AnimationClip runPlayerWithSwordRightAnim;
	public AnimationClip runPlayerWithBowRightAnim;

	public AnimationClip runPlayerWithoutWeaponLeftAnim;
	public AnimationClip runPlayerWithSwordLeftAnim;
	public AnimationClip runPlayerWithBowLeftAnim;
	
	public AnimationClip idlePlayerWithoutWeaponAnim;
	public AnimationClip idlePlayerWithSwordAnim;
	public AnimationClip idlePlayerWithBowAnim;
	
	public AnimationClip jumpPlayerWithoutWeaponAnim;
	public AnimationClip playerwalkAnim;	
	
	public AnimationClip HorseGetOnAnim;
	public AnimationClip HorseGetOffAnim; 
	public AnimationClip HorseIdleAnim;
	public AnimationClip HorseRunAnim;
	public AnimationClip HorseJumpAnim;
	public AnimationClip HorseLeftTurnAnim;
	public AnimationClip HorseRightTurnAnim;
	public AnimationClip HorseAttackWithBowAnim;	
	public AnimationClip horsewalkAnim;	
	public AnimationClip Horsetwolegjump;

	public AnimationClip PlayerGetOnAnim;
	public AnimationClip PlayerGetOffAnim;
	public AnimationClip PlayerIdleAnim;
	public AnimationClip PlayerRunAnim;
	public AnimationClip PlayerRunSwordAnim;
	public AnimationClip PlayerRunBowAnim;
	public AnimationClip PlayerJumpAnim;
	public AnimationClip PlayerLeftTurnAnim;
	public AnimationClip PlayerRightTurnAnim;
	public AnimationClip PlayerAttackWithBowAnim;	
	public AnimationClip playertwoleghorseAnim;

	public AnimationClip runPlayerBackAnim;
	public AnimationClip runPlayerForwAnim;
	public AnimationClip runPlayerAimForwAnim;
	public AnimationClip runPlayerAimBackAnim;
	public AnimationClip runPlayerAimRightAnim;
	public AnimationClip runPlayerAimLeftAnim;
	
	public AnimationClip idlePlayerAnim;
	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip deathAnim;
	
	public AudioClip FireSound;
	public bool startFireSound;
	public AudioClip walksoundclip;		
	public AudioClip Horsewalksoundclip;	
	
	
	private Vector3 cameraHorsePosition;
	private Quaternion cameraHorseRotation;
	
	
	private Vector3 cameraArcherPosition;
	private Quaternion  cameraArcherRotation;
	
	
	private Vector3 zoomedArcherPosition;
	private Quaternion  zoomedArcherRotation;
	
	
	public GameObject sword;
	public GameObject bow;
	public GameObject quiver;
	public GameObject arrow1;
	
	public GameObject horse;
	
	public Transform cameraPivotParent;
	
	public Transform archer;
	
	public GameObject mainCamera;
	public Vector2 camRotation = Vector2.zero;
	private bool isEnabled;
	public bool moving = false;
	public Vector3 acceleration = Vector3.zero;
	/// <summary>
	/// Built in Start from screen size.
	/// </summary>
	private Rect rectHBreath;

	public GUISkin skin;

	//Timer
	public static float myTimer;
	/// <summary>
	/// Derived in OnGUI from myTimer; they keep their last values once the timer reaches zero or
	/// below.
	/// </summary>
	private string textTime;
	private int minutes;
	private int seconds;
	private int fraction;

    /// <summary>
    /// Throttles the footstep sound to at most one play per 0.5 s. The gate is cleared and re-armed
    /// by Invoke even when the "MusicOn" preference is not the string "True", so the timing runs
    /// whether or not sound plays.
    /// </summary>
    public virtual void walksound()
	{
		if(allowWalkSound)
		{
			if (PlayerPrefs.GetString("MusicOn") == "True")
				audio.PlayOneShot(walksoundclip, 0.5f);
			allowWalkSound = false;
			Invoke("allowWalkSoundTrue",0.5f);
		}
	}

	public virtual void allowWalkSoundTrue(){
		allowWalkSound = true;
	}
	
	/// <summary>
	/// Cleared by walksound and restored by allowWalkSoundTrue after 0.5 s.
	/// </summary>
	public bool allowWalkSound = true;
	
	/// <summary>
	/// Instance wrapper so Invoke can reach the static calibrator by name; Start schedules it 0.5 s
	/// after start-up.
	/// </summary>
	public virtual void Clibrate(){
		AccelerometerCalibrator.Calliberate();

	}

	/// <summary>
	/// Static fields keep their values across instances and scene loads, so Start resets each one
	/// here before the first Update reads them.
	/// </summary>
	public virtual void Start ()
	{
		Invoke("Clibrate", 0.5f);
		
		tiltSpeed=2;
		isStop = false;
		countPos = 0;
		check = false;
		idleset= true;
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 3;
		controller1 = false;
		camAdjust=false;
		startFireSound = true;
		
		//Set wrapmode of death animation
		deathAnim.wrapMode = WrapMode.ClampForever;
		
		//Humanoid setup
		thisTransform = (Transform)GetComponent(typeof(Transform));
		// GetComponent is safe to cast here because RequireComponent guarantees the
		// CharacterController exists.
		character = (CharacterController)GetComponent(typeof(CharacterController));
		
		// GameObject.Find returns null when no object has that name, so the teleport is simply
		// skipped.
		GameObject spawnpoint = GameObject.Find("PlayerSpawn");
		//teleport player to spawnpoint if it's defined
		if(spawnpoint)
			thisTransform.position = spawnpoint.transform.position;
		
		
		//Apply layer to animations to make blending possible
		GameObject.Find("ArcherPlayer").animation[reverseShootAnim.name].layer = 201;
		
		
		
		// In Unity's legacy Animation, higher layers take weight before lower ones. For example,
		// the bow attack on layer 59 outranks the bow run on 23 whenever both are playing.
		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;

		GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
		GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;
		
		horse.animation[HorseGetOnAnim.name].layer = 42;
		horse.animation[HorseGetOffAnim.name].layer = 43;
		horse.animation[HorseIdleAnim.name].layer = 44;
		horse.animation[HorseRunAnim.name].layer = 45;
		horse.animation[HorseLeftTurnAnim.name].layer = 46;
		horse.animation[HorseRightTurnAnim.name].layer = 47;
		horse.animation[HorseJumpAnim.name].layer = 48;
		horse.animation[HorseAttackWithBowAnim.name].layer = 49;	
		// The two-leg horse jump sits on 60, above every other horse layer set here.
		horse.animation[Horsetwolegjump.name].layer = 60;
		
		GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
		GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
		GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
		// Plays the mounted bow run at half its authored speed.
		GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].speed = .5f;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		
		// Positions are fractions of the screen: on 1920x1080 this gives x 96, y 432, width 288
		// and height 108.
		rectHBreath = new Rect(Screen.width * .05f, Screen.height * .4f, Screen.width * .15f, Screen.height * .1f);
	}

    public virtual void OnDisable()
    {
		// Clears the shared isGUI flag that OnGUI checks before drawing its buttons.
		arrow1.SetActive(false);
		GameController.isGUI = false;
	}
    public virtual void OnEnable()
    {
    	gameController.TopBar.SetActive(true);
    	// The weapon button is shown in every scene except build index 4.
    	if(Application.loadedLevel != 4)
    		gameController.weaponbtn.SetActive(true);
		GameController.isGUI = true;
    }
    
    //Game End
    public virtual void OnEndGame()
    {
		// Disabling this component stops Update and OnGUI, so no more movement or buttons follow
		// the end of the game.
		moveJoystick.Disable();		
		rotateJoystick.Disable();	
		enabled = false;
    }
    
	
    public virtual void isStopFunc(){
    	isStop = false;
    }
	
    /// <summary>
    /// Runs 1 s after a dismount starts. Update treats the saddle renderer being enabled as the
    /// mounted state, so the dismount branch keeps matching until this hides it.
    /// </summary>
    public virtual void HorseDelayDisappear()
    {
    	horse.transform.Find("horseSaddl").renderer.enabled=false;
    }
	public virtual void Update ()
	{
		// Both checks can pass in the same frame; when they do, the bow branch runs second and
		// leaves the bow and quiver shown.
		if(FireButton.noWeaponSelected)
		{
			sword.gameObject.SetActive(false);
			bow.gameObject.SetActive(false);
			quiver.gameObject.SetActive(false);
		}
		if(FireButton.bowSelected)
		{
			arrow1.SetActive(true);
			sword.gameObject.SetActive(false);
			bow.gameObject.SetActive(true);
			quiver.gameObject.SetActive(true);
		}
		// The saddle's visibility is compared with FireButton.enableHorse, so the get-on clips
		// fire once per change, and the saddle is shown at once to mark the mount as done.
		if(FireButton.enableHorse && !horse.transform.Find("horseSaddl").renderer.enabled)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOnAnim.name,.5f,PlayMode.StopAll);
			horse.animation.CrossFade(HorseGetOnAnim.name,.5f,PlayMode.StopAll);	
			horse.transform.Find("horseSaddl").renderer.enabled=true;
		}
		else if(!FireButton.enableHorse && horse.transform.Find("horseSaddl").renderer.enabled)
		{
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOffAnim.name,.5f,PlayMode.StopAll);
			Invoke("HorseDelayDisappear",1);
		}
		// camRotation ends up in degrees for this frame; OnGUI reads only the sign of its x to
		// turn the horse.
		camRotation = rotateJoystick.position;		
		camRotation.x *= rotationSpeed.x;
		camRotation.y *= rotationSpeed.y;
		camRotation *= Time.deltaTime;
		
		// Tilt x yaws the whole body around world up, and tilt y pitches only the camera pivot;
		// both happen even while firing.
		thisTransform.Rotate(0, AccelerometerCalibrator.CalliberatedInput.x*tiltSpeed, 0, Space.World);
		
		cameraPivot.Rotate(AccelerometerCalibrator.CalliberatedInput.y*tiltSpeed,0,0);		
		
		// While firing, movement, animation choice, gravity and jumping are all skipped for this
		// frame, so the player stays put.
		if(FireButton.fireSelected) return;		
		Vector3 tempMove;
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{//editor
			 tempMove = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
		}//end editor
		else			
			tempMove = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x,0,moveJoystick.position.y));	
		
		
		// Dropping y and normalising gives a flat unit direction. A zero stick stays zero, because
		// Unity's Normalize returns zero for tiny vectors.
		tempMove.y = 0;
		tempMove.Normalize();
			
		Vector3 tempVector = Vector3.zero;
		
		Vector2 absJoyPosi;
		
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{//editor
			absJoyPosi = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")),Mathf.Abs(Input.GetAxis("Vertical")));
		}//end editor
		else		
			absJoyPosi = new Vector2(Mathf.Abs(moveJoystick.position.x),Mathf.Abs(moveJoystick.position.y));
		
		// A centred stick restarts the run countdown at 3 s, so the next push always begins at run
		// speed.
		if(absJoyPosi.x==0 && absJoyPosi.y==0)
		{
			resettimer();
			if(FireButton.enableHorse)
				FireButton.ShootAnim = true;
		}
		
		// This only matches when both axes read exactly 1; the chain below is then skipped, so no
		// idle or horse-idle clip replaces the diagonal one.
		if(absJoyPosi.x==1f && absJoyPosi.y==1f)
        {
			// The diagonal branch uses the same countdown: at 60 fps, about 180 frames of input
			// take myTimer from 3 below 0, switching from run clips and 1.5x speed to walk clips
			// and 1x on foot.
			FireButton.controller1=true;
			camAdjust=true;
			myTimer -= Time.deltaTime;
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
				walksound();
			
			if(myTimer>=0)
			{
    	    	if(!FireButton.enableHorse)
				{
					tempMove *= forwardSpeed*1.5f;
					PlayerRunDiagonal();
				}
    	    	else
				{
					tempMove *= forwardSpeed*2.0f;
					HorseRunDiagonal();
				}
				
			}
			else if(myTimer<=0)
			{
    			if(!FireButton.enableHorse)
				{
    	    		tempMove *= forwardSpeed*1;
					PlayerwalkDiagonal();
				}
				else
				{
					tempMove *= forwardSpeed*1.5f;
					HorsewalkDiagonal();
				}
				
			}
			
        }
		
        else if(absJoyPosi.y > absJoyPosi.x)
        {
            FireButton.controller1=true;
			camAdjust=true;
			
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
				walksound();
			
			// Either source counts, so a keyboard value can select forward even when the on-screen
			// stick reads zero.
			if(moveJoystick.position.y> 0 || Input.GetAxis("Vertical")>0)
			{
				FireButton.controller1=true;
				camAdjust=true;
				myTimer -= Time.deltaTime;
				if(myTimer >= 0)
				{
    		    	if(!FireButton.enableHorse)
					{
						tempMove *= forwardSpeed*1.5f;
						RunForward();
					}
    		    	else
					{
						tempMove *= forwardSpeed*2;
						RunForwardWithHorse();
					}
					
				}
				else if(myTimer <=0)
				{
    				if(!FireButton.enableHorse)
					{
    	    			tempMove *= forwardSpeed*1;
						playerwalkforward();
					}
					else
					{
						tempMove *= forwardSpeed*1.5f;
						horsewalkforward();
					}
					
				}
			}				
			else
			{
				myTimer -= Time.deltaTime;
				if(myTimer >= 0)
				{
    			if(!FireButton.enableHorse)
					tempMove *= forwardSpeed*1.5f;
				else
					tempMove *= forwardSpeed*1;
				
				if(!FireButton.enableHorse)
					RunBackward();
				else
					RunBackwardWithHorse();
				}
				else if(myTimer <=0)
				{
					tempMove *= forwardSpeed*1;
					if(!FireButton.enableHorse)
						playerwalkbackward();
					else
						horsewalkbackward();
				}
			}
				
				
				

        }else if(absJoyPosi.y < absJoyPosi.x)
        {
			FireButton.controller1=true;
			camAdjust=true;
			
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			walksound();
			// A positive stick or keyboard value takes this branch, a negative one the other.
			if(moveJoystick.position.x > 0	|| Input.GetAxis("Horizontal") > 0)
			{			
				FireButton.controller1=true;
				camAdjust=true;
				if(!FireButton.enableHorse)
					RunLeft();
				else
					RunLeftWithHorse();
			}
			else
			{
				if(!FireButton.enableHorse)
					RunRight();
				else
					RunRightWithHorse();
			}
			tempMove *= sidestepSpeed*absJoyPosi.x;
			tempVector.x = (Input.GetAxis("Horizontal") == 0) ? -moveJoystick.position.x * 0.5f : -Input.GetAxis("Horizontal");
        }else if(!FireButton.enableHorse)
        {
			if(EnemyProjectile.playerHit || swordHit.playerHi)
			{
				// check acts as a one-shot latch, so hit1 is cross-faded once per hit until check
				// is set true again.
				if(check)
				{
					GameObject.Find("ArcherPlayer").animation["hit1"].layer = 79;
					GameObject.Find("ArcherPlayer").animation["hit1"].speed = .6f;
					GameObject.Find("ArcherPlayer").animation.CrossFade("hit1",.5f,PlayMode.StopAll);
					if(FireButton.bowSelected)
						FireButton.isZero = false;
					check = false;
				}
			}
			else if(FireButton.playIdleNow)
        	{
				
			
			if(idleset){
        			GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name,.2f,PlayMode.StopAll);
					Invoke("idlesetfunc",0.005f);
				}
			// invers is cleared at the end, so this toggle and the ShootAnim/general choice happen
			// once each time invers is raised.
			if(!FireButton.control && FireButton.invers){
			FireButton.fireTexChange = !FireButton.fireTexChange;
			if( !FireButton.ShootAnim && !FireButton.swordSelected )
			{
				FireButton.ShootAnim = true;
			}
			else
			{
				FireButton.general = true;
			}
			
			
				FireButton.invers = false;
				
			}	
			}
		}
		else
		{
			// On the horse with equal axes, the horse idles only when not getting on and the
			// rotate stick has no horizontal input.
			if(!FireButton.getOn && camRotation.x==0)
				horse.animation.CrossFade(HorseIdleAnim.name, .5f,PlayMode.StopAll);
		}
		
        if(character.isGrounded)
        {
		}else
		{
			// Gravity builds up in velocity only while airborne; the grounded branch does nothing.
			velocity.y += Physics.gravity.y * Time.deltaTime;
			
			tempVector.z = - jumpSpeed*0.25f; 
			
			tempMove.x *= inAirMultiplier;
			tempMove.z *= inAirMultiplier;
		}
		
		// A full gravity vector is added on every frame, on top of velocity. Example on foot,
		// running forward with forwardSpeed 1 and a 0.02 s frame: (0,0,1.5) plus (0,-9.81,0),
		// times 0.02, gives (0,-0.196,0.03). That steady downward part keeps the controller
		// touching the ground so isGrounded stays true.
		tempMove += velocity;
		
		tempMove += Physics.gravity;
		
		tempMove *= Time.deltaTime;
		
		// While the "shoot" or "IdleHorseBowShoot" clip plays, no move is applied, so the player
		// stands still for the shot.
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
			character.Move(tempMove);
		
		if(character.isGrounded)
		{
			// Airborne gravity is discarded on landing, so the next fall starts again from zero.
			velocity = Vector3.zero;	
		}
		
		
		// FireButton.jump is not cleared here. On the horse, any stick input picks the running
		// jump, and a centred stick picks the two-leg rear.
		if(FireButton.jump)
		{
			if(!FireButton.enableHorse)
				GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name,0.5f,PlayMode.StopAll);
			else
			{
				if(absJoyPosi.x > 0 || absJoyPosi.y > 0)
				{
					horse.animation.CrossFade(HorseJumpAnim.name,.5f,PlayMode.StopAll);
					GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name,.5f,PlayMode.StopAll);	
				}else if(absJoyPosi.x == 0 && absJoyPosi.y == 0)
				{
					horse.animation.CrossFade(Horsetwolegjump.name,.5f,PlayMode.StopAll);	
					GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name,.5f,PlayMode.StopAll);	
				}
        	}
		}
	}
	
	/// <summary>
	/// Invoked 0.005 s after the first idle cross-fade, so that cross-fade is issued only until
	/// this clears idleset.
	/// </summary>
	public virtual void idlesetfunc()
	{
		idleset = false;
		FireButton.ShootAnim = true;
	}
	
	/// <summary>
	/// With the sword selected, this and the other run helpers leave the current clip alone. The
	/// bow clip waits until "shoot" and "die1" are not playing.
	/// </summary>
	public virtual void RunForward()
	{
		if(FireButton.swordSelected) return;
		
		if(FireButton.bowSelected)
		{
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name,.5f,PlayMode.StopAll);
		}
		else if(FireButton.noWeaponSelected)
				GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name,.5f,PlayMode.StopAll);
	}

	/// <summary>
	/// Mounted helpers drive the horse and rider clips together, and skip both while the mounted
	/// bow shot plays.
	/// </summary>
	public virtual void RunForwardWithHorse()
	{
		if(FireButton.swordSelected) return;
		
		if(FireButton.bowSelected)
		{
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
			{
				horse.animation.CrossFade(HorseRunAnim.name,.5f,PlayMode.StopAll);
				GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name,.5f,PlayMode.StopAll);
			}
		}
		else if(FireButton.noWeaponSelected)
		{
			horse.animation.CrossFade(HorseRunAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	public virtual void RunBackward()
	{
		if(FireButton.swordSelected) return;
		
		if(FireButton.bowSelected)
		{
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
				GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name,.5f,PlayMode.StopAll);
		}
		else if(FireButton.noWeaponSelected)
				GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name,.5f,PlayMode.StopAll);
	}
	
	
	public virtual void RunBackwardWithHorse()
	{
		if(FireButton.swordSelected) return;
		
		if(FireButton.bowSelected)
		{
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
			{
				horse.animation.CrossFade(HorseRunAnim.name,.5f,PlayMode.StopAll);
				GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name,.5f,PlayMode.StopAll);
			}
		}
		else if(FireButton.noWeaponSelected)
		{
			horse.animation.CrossFade(HorseRunAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Called for positive horizontal input; only the bow case has a clip here, so with no weapon
	/// the current clip keeps playing.
	/// </summary>
	public virtual void RunLeft()
	{
		if(FireButton.swordSelected) return;
		
		if(FireButton.bowSelected)
		{
			if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
				GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	public virtual void RunLeftWithHorse()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			// Positive horizontal input plays the right-turn clips on both horse and rider.
			horse.animation.CrossFade(HorseRightTurnAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Called for negative horizontal input; it uses Play, so it switches clips without a blend,
	/// and acts only when no weapon is chosen.
	/// </summary>
	public virtual void RunRight()
	{
		if(FireButton.swordSelected) return;
		
		if(!FireButton.bowSelected && FireButton.noWeaponSelected)
				GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name,PlayMode.StopAll);
	}
	
	public virtual void RunRightWithHorse()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			horse.animation.CrossFade(HorseLeftTurnAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Forward and backward walking share one clip.
	/// </summary>
	public virtual void playerwalkforward()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
			GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name,.5f,PlayMode.StopAll);
	}
	
	/// <summary>
	/// While the horse walks, the rider plays the mounted idle clip.
	/// </summary>
	public virtual void horsewalkforward()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			horse.animation.CrossFade(horsewalkAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name,.5f,PlayMode.StopAll);
		}
	}
	public virtual void playerwalkbackward()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name,.5f,PlayMode.StopAll);
	}
	
	public virtual void horsewalkbackward()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			horse.animation.CrossFade(horsewalkAnim.name,.5f,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name,.5f,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// The diagonal helpers use Play rather than CrossFade, so they switch clips without blending.
	/// </summary>
	public virtual void PlayerRunDiagonal()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name,PlayMode.StopAll);
	}

	public virtual void HorseRunDiagonal()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			horse.animation.Play(HorseRunAnim.name,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name,PlayMode.StopAll);
		}
	}
	
	public virtual void PlayerwalkDiagonal()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
			GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name,PlayMode.StopAll);
	}
	
	public virtual void HorsewalkDiagonal()
	{
		if(!GameObject.Find("ArcherPlayer").animation.IsPlaying("IdleHorseBowShoot"))
		{
			horse.animation.Play(horsewalkAnim.name,PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name,PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Doubles the tilt turn rate from the 2 set in Start.
	/// </summary>
	public virtual void tiltSpeedSet(){
		tiltSpeed = 4;
	}
	
	public virtual void OnGUI ()
	{
		// The first button's click result is ignored; the second recalibrates the accelerometer.
		// Both are squares sized by screen width.
		if(!GameController.onDeath && !GameController.missionComplete  && !GameController.isPause && GameController.isGUI)
			GUI.Button( new Rect(Screen.width*0.05f, Screen.height*0.82f, Screen.width*0.1f, Screen.width*0.1f), string.Empty, skin.customStyles[1]);
		if(!GameController.onDeath && !GameController.missionComplete  && !GameController.isPause && GameController.isGUI)
			if(GUI.Button( new Rect(Screen.width*0.05f, Screen.height*0.6f, Screen.width*0.1f, Screen.width*0.1f), string.Empty, skin.customStyles[2]))
				{ AccelerometerCalibrator.Calliberate(); }
		
		// The horse turns toward the sign of the rotate stick's horizontal input; with zero input,
		// Update's idle branch can take over.
		if(FireButton.enableHorse){
			if(camRotation.x>0){
				horse.animation.CrossFade(HorseRightTurnAnim.name,.5f,PlayMode.StopAll);
			}
			else if(camRotation.x<0){
				horse.animation.CrossFade(HorseLeftTurnAnim.name,.5f,PlayMode.StopAll);
			}
		}
		// Example: myTimer 1.5 gives minutes 0, seconds 1 and fraction 50, so textTime is
		// "00:01:50".
		if (myTimer > 0)
        {
            minutes = (int)(myTimer / 60);
            seconds = (int)(myTimer % 60);
            fraction = (int)((myTimer*100) % 100);
        }
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
	}
	
	//Reset Timer
	public virtual void resettimer()
	{
		// Update calls this on every frame the stick is centred.
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 3;
	}

	public virtual void PlayIdleAndHideHorse(){
		
		// If FireButton.enableHorse is still true, the next Update sees a hidden saddle and plays
		// the get-on clips again.
		horse.transform.Find("horseSaddl").renderer.enabled=false;
		GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name,.2f,PlayMode.StopAll);
		
	}

	public virtual void timeScale0(){
		// Raising onDeath hides both OnGUI buttons.
		GameController.onDeath = true;
	}
}
