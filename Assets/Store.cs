using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Store : MonoBehaviour {

	public SpriteRenderer arrowsWinSp; //ReferenceThe Arrows Window Image Sprite

	public SpriteRenderer bowsWinSp; //The Bows Window Image Sprite

	public StatsControl statsCtrl;//Reference

	[System.NonSerialized]
	public static bool ArrowWind; //Check Arrow Window Opened

	public bool BowWind; //Check Bow Window Opened

	public AudioClip buttonClick; //To Play Button Click Sound


	public bool check;//Check For NoEnoughCoins Dialog

	public bool check1;//Check For NoEnoughCoins Dialog

	public Material[] arrowsNew; //References Materials of Arrows Windows Gameobject 

	[System.NonSerialized]
	public static int x; //Weapon counter

	public GameObject EmptyDialog, AboutDialog, AboutButton,leftBtn,rightBtn,buyBtnBow,equippedBtnBow,equippedBow,buyBtnArrow,equippedBtnArrow,equippedArrow,arrow1,arrow2,bowStoreGfx,arrowStoreGfx,bowsParent,arrowsParent,bow1,bow2,bow3,bow4,storeGrafix,topBar,playerCam,storeCam;//References

	public GameController gameController;//Reference

	public FireButton fireButton; //Reference

	public Text priceText,arrowbowText,AboutText,noEnoughCoins;//References

	/// <summary>
	/// Ends by calling storeArrows, so the store always opens on the arrows tab with x at 0 even
	/// though BowWind was just set true.
	/// </summary>
	public void  Start()
	{
		check=false;//set on start
		check1=false;//set on start
		ArrowWind=false; //set on start
		BowWind=true;//set on start
		storeArrows();//Store Initial Arrow Window time

	}

	public void  Update()//Update Function
	{
		// Toggling the renderer off and on each frame forces it to refresh; the same pair recurs
		// in each bow case and the tab methods.
		arrowsWinSp.enabled=false;
		arrowsWinSp.enabled=true;

		// Back key closes the topmost layer only: bundles screen first, then the coins dialog,
		// then the about dialog, and only then the whole store.
		if(Input.GetKeyUp(KeyCode.Escape))//Android Back Key
		{
			if(PlayerPrefs.GetString("MusicOn")=="True")//If Music On and button Clicked
			audio.PlayOneShot(buttonClick,0.2f); //Play Sound

			if(statsCtrl.BundlesGrafix.activeSelf)//IF Bundles Window Screen is Active when Clicked on add coins button on bundles window screen
			{
				statsCtrl.InappBackFunc();//Go back to Homescreen otherwise close the game
				
				return;
			}
			
			if(EmptyDialog.activeSelf)//WHen No Enough Coins Dialog is Open and go back
			{
				emptyDialogHide();//Close it
				
				return;
			}
			if(AboutDialog.activeSelf)//WHen AboutDialog Dialog is Open and go back
			{
				AboutDialogHide();//Close it
				
				return;
			}
			backFunc ();//Close the store panel

	
		}



		// The shown item is rebuilt from x every frame, so changing x from the arrow buttons is
		// enough to update the view.
		if (BowWind)//If Bows window is On
		{		
			switch (x)//Switch the Integer to get Bows' name
			{
			case 0:
				bow1.SetActive(true);//Bow 1 active
				bow2.SetActive(false);
				bow3.SetActive(false);
				bow4.SetActive(false);
				bowsWinSp.enabled=false;
				bowsWinSp.enabled=true;
				priceText.text = "0";//Price Text
				arrowbowText.text="Accurate Fox";//Bow 1 Name set
				// The free default bow has no info text and can never be bought, only equipped.
				if(AboutButton.activeSelf)//IF Info Button is shown
				AboutButton.SetActive(false);//Hide Info Button
				buyBtnBow.SetActive (false);//Hide Buy Button
				if(GameController.weaponCount==0)//If Bow 1 is equipped
				{
					equippedBow.SetActive (true);//Show Equipped Sprite
					equippedBtnBow.SetActive (false);//Hide Equip Button
				}
				else//If another Bow is equipped
				{
					equippedBow.SetActive (false);//Hide Equipped Sprite
					equippedBtnBow.SetActive (true);//show Equip Button
				}
				break;
			case 1:
				bow1.SetActive(false);
				bow2.SetActive(true);
				bow3.SetActive(false);
				bow4.SetActive(false);
				bowsWinSp.enabled=false;
				bowsWinSp.enabled=true;
				priceText.text = "2000";
				arrowbowText.text="Killer Wave";
				
				if(!AboutButton.activeSelf)
				AboutButton.SetActive(true);
				AboutText.text="\n This Bow is Necessary for \n Hunting Mode, Without This \n you can't hit the Target \n Accurately.";

				// Ownership comes from the "bowN" PlayerPrefs string being exactly "true"; any
				// other or missing value shows the Buy button.
				if(PlayerPrefs.GetString("bow2")=="true")
				{
					buyBtnBow.SetActive (false);
					equippedBtnBow.SetActive (true);
				}
				else
				{
					buyBtnBow.SetActive (true);
					equippedBtnBow.SetActive (false);

				}

				if(GameController.weaponCount==1)
					equippedBow.SetActive (true);
				else
					equippedBow.SetActive (false);
				break;
			case 2:
				bow1.SetActive(false);
				bow2.SetActive(false);
				bow3.SetActive(true);
				bow4.SetActive(false);
				bowsWinSp.enabled=false;
				bowsWinSp.enabled=true;
				priceText.text = "3000";
				arrowbowText.text="Air Splitter";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n This Bow is Compulsory for \n Action and Defence Mode, Without \n This you can't hit the Target \n Precisely.";
				if(PlayerPrefs.GetString("bow3")=="true")
				{
					buyBtnBow.SetActive (false);
					equippedBtnBow.SetActive (true);
				}
				else
				{
					buyBtnBow.SetActive (true);
					equippedBtnBow.SetActive (false);
					
				}
				if(GameController.weaponCount==2)
					equippedBow.SetActive (true);
				else
					equippedBow.SetActive (false);
				break;

			case 3:
				bow1.SetActive(false);
				bow2.SetActive(false);
				bow3.SetActive(false);
				bow4.SetActive(true);
				bowsWinSp.enabled=false;
				bowsWinSp.enabled=true;
				priceText.text = "1000";
				arrowbowText.text="Instant Destructor";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n This Bow is Mandatory for \n Action and Defence Mode, Without \n This you can't hit the Target \n Perfectly.";
				// Index 3 reads the "bow1" key, matching the key Buy writes for x == 3 at 1000
				// coins; keep both places in step if indices change.
				if(PlayerPrefs.GetString("bow1")=="true")
				{
					buyBtnBow.SetActive (false);
					equippedBtnBow.SetActive (true);
				}
				else
				{
					buyBtnBow.SetActive (true);
					equippedBtnBow.SetActive (false);
					
				}
				if(GameController.weaponCount==3)
					equippedBow.SetActive (true);
				else
					equippedBow.SetActive (false);
				break;
			}
		}
		else if(ArrowWind) //if Arrows Windows is On
		{
			switch (x) //Switch the Integer to get Arrows' name
			{
			case 0:
				arrow2.SetActive(true);
				arrow1.SetActive(false);
				priceText.text = "0";
				arrowbowText.text="Sweeper";
				if(AboutButton.activeSelf)
				AboutButton.SetActive(false);
				buyBtnArrow.SetActive (false);
				// The equipped mark compares the saved ArrowPick index with x, so it follows what
				// equipedGet last saved.
				if(PlayerPrefs.GetInt("ArrowPick")==0)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;
			case 1:
				arrow2.SetActive(false);
				arrow1.SetActive(true);
				// Arrow cases 1-4 reuse the same arrow1 model and only swap the child material;
				// case 5 uses arrowsNew[0], so the array needs at least five entries.
				arrow1.transform.GetChild (0).renderer.material=arrowsNew[1];
				priceText.text = "200";
				arrowbowText.text="Splashier";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n This arrow will Cancel \n The Wind effect by -1km";
				buyBtnArrow.SetActive (true);
				if(PlayerPrefs.GetInt("ArrowPick")==1)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;
			case 2:
				arrow1.SetActive(true);
				arrow1.transform.GetChild (0).renderer.material=arrowsNew[2];
				priceText.text = "300";
				arrowbowText.text="Skidder";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n This arrow will minimize \n The Wind effect by -2km";
				buyBtnArrow.SetActive (true);
				if(PlayerPrefs.GetInt("ArrowPick")==2)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;
			case 3:
				arrow1.SetActive(true);
				arrow1.transform.GetChild (0).renderer.material=arrowsNew[3];
				priceText.text = "400";
				arrowbowText.text="Smasher";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n This arrow will reduce \n The Wind effect by -3km";
				buyBtnArrow.SetActive (true);
				if(PlayerPrefs.GetInt("ArrowPick")==3)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;
			case 4:
				arrow1.SetActive(true);
				arrow2.SetActive(false);
				arrow1.transform.GetChild (0).renderer.material=arrowsNew[4];
				priceText.text = "500";
				arrowbowText.text="Splinter";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\n this arrow is necessary for \n defence and action mode without \n this you can't be able \n to hit the target Accurately";
				buyBtnArrow.SetActive (true);
				if(PlayerPrefs.GetInt("ArrowPick")==4)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;
			case 5:
				arrow1.SetActive(true);
				arrow2.SetActive(false);
				arrow1.transform.GetChild (0).renderer.material=arrowsNew[0];
				priceText.text = "100";
				arrowbowText.text="Striker";
				if(!AboutButton.activeSelf)
					AboutButton.SetActive(true);
				AboutText.text="\nthis arrow is required \n for hunting mode without \n this you can't be able \n to hit the target Precisely";
				buyBtnArrow.SetActive (true);
				if(PlayerPrefs.GetInt("ArrowPick")==5)
					equippedArrow.SetActive (true);
				else
					equippedArrow.SetActive (false);
				break;

			}

		}

		// Fades the message in by 0.01 alpha per frame; from 0 it takes about 96 frames to pass
		// 0.95, then it snaps back to 0 and stops.
		if(check)//If not enough coins is true
		{
			if(!(noEnoughCoins.color.a>0.95f))//Fade in the text until visible, then reset it
			{
				noEnoughCoins.color=new Color(noEnoughCoins.color.r, noEnoughCoins.color.g, noEnoughCoins.color.b,noEnoughCoins.color.a+0.01f);
			}
			else
			{
				noEnoughCoins.color=new Color(noEnoughCoins.color.r,noEnoughCoins.color.g,noEnoughCoins.color.b,0);
				check=false;
			}
		}
	}
	public void emptyDialogActive()//Show no enough dialog
	{
		EmptyDialog.SetActive(true);
	}
	public void emptyDialogHide()//Hide
	{
		EmptyDialog.SetActive(false);
	}
	public void AboutDialogActive()//Show About dialog
	{
		AboutDialog.SetActive(true);
	}
	public void AboutDialogHide()//Hide
	{
		AboutDialog.SetActive(false);
	}   
	/// <summary>
	/// Also used at Start; the 0.4 alpha dims the selected tab button while the other stays at full
	/// alpha.
	/// </summary>
	public void storeArrows()//Store Arrows Button Pressed
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound
		x = 0;

		arrowsWinSp.color=new Color(arrowsWinSp.color.r,arrowsWinSp.color.g,arrowsWinSp.color.b,0.4f);//Store Buttons Highlight Effect
		bowsWinSp.color=new Color(bowsWinSp.color.r,bowsWinSp.color.g,bowsWinSp.color.b,1);//Store Buttons Highlight Effect
		ArrowWind=true; //Show Arrow Window
		BowWind=false;//Hide Bow Window
		
		arrow1.SetActive(true);//Arrow 1 active
		bowsParent.SetActive(false);//Hide Bows Parent Gameobject
		arrowsParent.SetActive(true);//Show Arrows Parent Gameobject
		
		arrowsWinSp.enabled=false;//Update Sprites Renderer
		arrowsWinSp.enabled=true;//Update Sprites Renderer
		bowsWinSp.enabled=false;//Update Sprites Renderer
		bowsWinSp.enabled=true;//Update Sprites Renderer
		
		arrowStoreGfx.SetActive(true);//Show Arrows Store GFX
		bowStoreGfx.SetActive(false);//Hide Bows Store GFX


	}
	public void storeBows()//Store Bows Button Pressed
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound
		x=0;
		
		arrowsWinSp.color=new Color(arrowsWinSp.color.r,arrowsWinSp.color.g,arrowsWinSp.color.b,1);//Store Buttons Highlight Effect
		bowsWinSp.color=new Color(bowsWinSp.color.r,bowsWinSp.color.g,bowsWinSp.color.b,0.4f);//Store Buttons Highlight Effect
		ArrowWind=false;//Hide Arrow Window
		BowWind=true;//Show Bow Window

		arrow1.SetActive(false); //All Arrows Gameobjects in this window hide
		
		bowsParent.SetActive(true);//Show Bows Parent Gameobject
		arrowsParent.SetActive(false);//Hide Arrows Parent Gameobject

		bowsWinSp.enabled=false;//Update Sprite Renderer
		bowsWinSp.enabled=true;//Update Sprite Renderer
		arrowsWinSp.enabled=false;//Update Sprite Renderer
		arrowsWinSp.enabled=true;//Update Sprite Renderer

		
		arrowStoreGfx.SetActive(false);//Hide Arrows Store GFX
		bowStoreGfx.SetActive(true);//Show Bows Store GFX

		
	}
	/// <summary>
	/// Equips the item at x in the open tab and saves it to PlayerPrefs so the choice survives
	/// restarts.
	/// </summary>
	public void equipedGet()//Equip Button Pressed
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound

		if(ArrowWind) //if arrow 
		{
			equippedArrow.SetActive (true);//Equip the respective Arrow
			
			// A paid arrow with a count below 1 returns before anything is saved, so ArrowPick and
			// the fire button keep the previous arrow.
			if(x!=0)//Equip Arrow and set weapon count
			{
				if(x==1)
				{
					if(StatsControl.noOfArrows1<1)
					{
					   return;
					}
					else
					{
						
					    StatsControl.noOfArrows=StatsControl.noOfArrows1;
					}
				}
				else if(x==2)
				{
					if(StatsControl.noOfArrows2<1)
					{
						return;
					}
					else
					{
					    StatsControl.noOfArrows=StatsControl.noOfArrows2;
					}
				}
				else if(x==3)
				{
					if(StatsControl.noOfArrows3<1)
					{
						return;
					}
					else
					{
					    StatsControl.noOfArrows=StatsControl.noOfArrows3;
					}
				}
				else if(x==4)
				{
					if(StatsControl.noOfArrows4<1)
					{
					    return;
					}
					else
					{
					    StatsControl.noOfArrows=StatsControl.noOfArrows4;
					}
				}
				else if(x==5)
				{
					if(StatsControl.noOfArrows5<1)
					{
					    return;
					}
					else
					{
					    StatsControl.noOfArrows=StatsControl.noOfArrows5;
					}

				}
				FireButton.weaponCountArrow=x;//Weapon Count
				// Level 0 is taken as the menu scene; only in other levels is the in-game fire
				// button told to swap arrows.
				if (Application.loadedLevel != 0)
				fireButton.ArrowChange();//For In game arrow update
			}
			else
			{
				StatsControl.noOfArrows=StatsControl.noOfArrows0;
				if (Application.loadedLevel != 0)//For In game arrow update
					fireButton.ArrowChangeNew();
			}


			PlayerPrefs.SetInt("ArrowPick",x);//Save
			PlayerPrefs.Save ();//save prefs
		}
		else if(BowWind)//If Bow window is on
		{
			equippedBow.SetActive (true);//Equip Current Bow
			
			// Bows need no ownership check here because the equip button is only shown for owned
			// bows.
			GameController.weaponCount=x;//Set Weapon Count
			PlayerPrefs.SetInt("BowPick",x);//Save
			PlayerPrefs.Save ();
			if (Application.loadedLevel != 0)
			gameController.weaponChange ();//For In game bow update
		}

	}
	public void OnGUI()//Event Handler
	{

	}
	/// <summary>
	/// Restores time scale 1, so the store is expected to have paused the game when opened.
	/// </summary>
	public void backFunc()//Back Button Clicked
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound

		GameController.isGUI=true;//Show gameplay HUD Gui

		storeGrafix.SetActive (false);//Hide Store Panel
		topBar.SetActive(true);//Show Topbar Gameobject
		playerCam.SetActive (true);//Show Player Camera
		storeCam.SetActive(false);//Hide Store Camera
		Time.timeScale=1;

		
	}
	/// <summary>
	/// Bows are a one-time unlock and are refused if already owned; arrows stack one per purchase
	/// and can be bought repeatedly.
	/// </summary>
	public void Buy()//Buy
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound
		if(BowWind)//If Bow window is on
		{

			// Each branch checks index, balance and ownership together, so an owned bow also falls
			// through to the no-coins dialog.
			if ((x == 3) && (StatsControl.noOfCoins >= 1000) && (PlayerPrefs.GetString ("bow1") != "true")) {//Deduct price if enough coins and item is not already bought
	
					StatsControl.noOfCoins = StatsControl.noOfCoins - 1000;//Deduct
					PlayerPrefs.SetString ("bow1", "true");//Unlock Bow
					PlayerPrefs.Save ();
			}
		else if ((x == 1) && (StatsControl.noOfCoins >= 2000) && (PlayerPrefs.GetString ("bow2") != "true")) {
	
					StatsControl.noOfCoins = StatsControl.noOfCoins - 2000;
					PlayerPrefs.SetString ("bow2", "true");
					PlayerPrefs.Save ();
			}
		else if ((x == 2) && (StatsControl.noOfCoins >= 3000) && (PlayerPrefs.GetString ("bow3") != "true")) {

					StatsControl.noOfCoins = StatsControl.noOfCoins - 3000;
					PlayerPrefs.SetString ("bow3", "true");//Unlock Bow
					PlayerPrefs.Save ();
			} else EmptyDialog.SetActive (true);//If No Enough Coins
		}
		else if(ArrowWind)//If Arrow window is on
		{
			if ((x == 5) && (StatsControl.noOfCoins >= 100))//Deduct price if enough coins
			{	
				StatsControl.noOfCoins = StatsControl.noOfCoins - 100;//Deduct
				// The current count follows the bought arrow only when that arrow is equipped.
				StatsControl.noOfArrows5=StatsControl.noOfArrows5+1;//Add Arrow
				if(PlayerPrefs.GetInt("ArrowPick")==5)
				StatsControl.noOfArrows=StatsControl.noOfArrows5;//Set current Arrows
				PlayerPrefs.SetInt ("noOfArrows5",StatsControl.noOfArrows5);//Save Arrows
				PlayerPrefs.Save ();
			}
			else if ((x == 1) && (StatsControl.noOfCoins >= 200)) {
				StatsControl.noOfCoins = StatsControl.noOfCoins - 200;
				StatsControl.noOfArrows1=StatsControl.noOfArrows1+1;//Add Arrow
				if(PlayerPrefs.GetInt("ArrowPick")==1)
				StatsControl.noOfArrows=StatsControl.noOfArrows1;//Set current Arrows
				PlayerPrefs.SetInt ("noOfArrows1",StatsControl.noOfArrows1);//Save Arrows

				PlayerPrefs.Save ();
			}
			else if ((x == 2) && (StatsControl.noOfCoins >= 300)) {
				StatsControl.noOfCoins = StatsControl.noOfCoins - 300;
				StatsControl.noOfArrows2=StatsControl.noOfArrows2+1;//Add Arrow
				if(PlayerPrefs.GetInt("ArrowPick")==2)
				StatsControl.noOfArrows=StatsControl.noOfArrows2;//Set current Arrows
				PlayerPrefs.SetInt ("noOfArrows2",StatsControl.noOfArrows2);//Save Arrows

				PlayerPrefs.Save ();
			}
			else if ((x == 3) && (StatsControl.noOfCoins >= 400)) {
				StatsControl.noOfCoins = StatsControl.noOfCoins - 400;
				StatsControl.noOfArrows3=StatsControl.noOfArrows3+1;//Add Arrow
				if(PlayerPrefs.GetInt("ArrowPick")==3)
				StatsControl.noOfArrows=StatsControl.noOfArrows3;//Set current Arrows
				PlayerPrefs.SetInt ("noOfArrows3",StatsControl.noOfArrows3);//Save Arrows

				PlayerPrefs.Save ();
			}
			else if ((x == 4) && (StatsControl.noOfCoins >= 500)) {
				StatsControl.noOfCoins = StatsControl.noOfCoins - 500;
				StatsControl.noOfArrows4=StatsControl.noOfArrows4+1;//Add Arrow
				if(PlayerPrefs.GetInt("ArrowPick")==4)
				StatsControl.noOfArrows=StatsControl.noOfArrows4;//Set current Arrows
				PlayerPrefs.SetInt ("noOfArrows4",StatsControl.noOfArrows4);//Save Arrows

				PlayerPrefs.Save ();
			}
			else EmptyDialog.SetActive (true);//If No Enough Coins
		}
		else
		{
			// Reached only with neither tab open; sets off the fading text in Update.
			check = true;
		}

		// Coins are saved on every call, even when nothing was bought.
		PlayerPrefs.SetInt("totalCoins",StatsControl.noOfCoins); //Save All PlayerData
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Health kits cost 500 coins each and stack without limit.
	/// </summary>
	public void BuyLifeFunc()//Buy Health kit
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound
		if(StatsControl.noOfCoins>=500)//If Enough Coins
		{
			StatsControl.noOfCoins=StatsControl.noOfCoins-500;//Deduct
			StatsControl.noOfHealthkit++;//increment
			
			PlayerPrefs.SetInt("noOfHealthKit",StatsControl.noOfHealthkit);//Save
			PlayerPrefs.SetInt("totalCoins",StatsControl.noOfCoins);//Save


			PlayerPrefs.Save ();
		}

		else
			EmptyDialog.SetActive (true);//If No enough Coins Show Dialog
	}
	public void LeftBtnFunc()//Left Button clicked
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound
		if(BowWind)//If Bow Window On
		{
		// Wraps so that going left from the first item shows the last: 0 goes to 3 for bows and to
		// 5 for arrows.
		x--;
		if(x==-1)
		x=3;
		}
		else if(ArrowWind)//If Arrow Window On
		{
			x--;
			if(x==-1)
			x=5;
		}
		
	}
	public void RightBtnFunc()//Right Button clicked
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")//If button clicked
		audio.PlayOneShot (buttonClick, 0.2f);//play button click sound

		if(BowWind)//If Bow Window On
		{
			// Wraps forward: 3 goes to 0 for bows and 5 goes to 0 for arrows.
			x++;
		    if(x==4)
			x=0;
		}
		else if(ArrowWind)//If Arrow Window On
		{
			x++;
			if(x==6)
			x=0;

		}
		
	}











}
