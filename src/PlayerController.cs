/*
 * Each frame turns keyboard, mouse and on-screen touch pads into player movement, turning,
 * shooting, reloading and weapon changes. A touch pad is a screen rectangle: its flag goes up when
 * a touch begins inside it and drops when that finger lifts. Update adds the pad flags onto the
 * keyboard axes and passes them to PlayerMovement, which drives the CharacterController. A weapon
 * change plays the current weapon's dropout animation and starts the WeaponChange coroutine, which
 * swaps the active weapon once that clip's length has passed. Ammo counts are copied from the
 * current Weapon at the end of every Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour
{
	[HideInInspector]
	public int CurrentAmmoInClip;
	[HideInInspector]
	public int CurrentAmmoInPocket;
	public float PlayerMoveSpeed = 10.0f;
	public GUISkin ourSkin;
	
	public GameObject MainWeaponGO;
	public int CurrentWeaponIndex;
	private Weapon MainWeaponSCRIPT = null;
	private Animation WeaponAnimation = null;
	
	/// <summary>
	/// Inspector entries stay at the front, and Start appends every object tagged PlayerWeapon
	/// after them. CurrentWeaponIndex indexes into this list.
	/// </summary>
	public List<GameObject> WeaponsList = new List<GameObject>();
	
	/// <summary>
	/// True from a weapon change request until its coroutine swaps weapons. While set, it stops
	/// walk and idle crossfades from cutting the dropout animation short.
	/// </summary>
	private bool WeaponChanging = false;
	private CharacterController MyPlayerController;
	private Transform PlayerTransform;
	/// <summary>
	/// Kept between frames, so PlayerMovement builds each frame's displacement on top of the
	/// previous one.
	/// </summary>
	private Vector3 Movement = new Vector3(0.0f,0.0f,0.0f);
	
	/// <summary>
	/// The touch fire check reads this before this frame's Fire1 state is stored, so that check
	/// sees the previous frame's button.
	/// </summary>
	private bool ShotAnim = false;
	private bool ReloadAnim = false;

	/// <summary>
	/// Screen size is read once in Start. Touch zones and GUI rects are scaled by SH alone, on both
	/// axes.
	/// </summary>
	private float SW ;
	private float SH;
	
	public Texture texture_btn_fire;
	
	private bool h_mov_check;
	private bool fire_check;
	private bool mov_left_Check;
	private bool mov_Forword_Check;
	private bool mov_Right_Check;
	private bool mov_Back_Check;
	private int mov_Forword_Finger;
	private int mov_Back_Finger;
	private int mov_left_Finger;
	private int mov_Right_Finger;
	private int fire_Finger;
	private int h_mov_Finger;
	
	void Start () 
	{
		SH = Screen.height;
		SW = Screen.width;
		
		WeaponsList.AddRange( GameObject.FindGameObjectsWithTag("PlayerWeapon") );
		// CurrentWeaponIndex must already be a valid index into the list here.
		MainWeaponGO = WeaponsList[CurrentWeaponIndex];
		MainWeaponSCRIPT = MainWeaponGO.GetComponent<Weapon>();
		// Must come after MainWeaponSCRIPT is set, because HideWeapons plays that weapon's dropout
		// animation name on every other weapon.
		HideWeapons();
		WeaponAnimation = MainWeaponGO.animation;
		PlayerTransform = transform;
		MyPlayerController = GetComponent<CharacterController>();
	}
	
	void Update () 
	{
		float Horizontal = Input.GetAxis("Horizontal");
		float Vertical = Input.GetAxis("Vertical");


		 // A zone flag is set on a touch that begins inside it and cleared when that finger lifts or
		 // its touch is cancelled, inside the zone or not.
		 for (int i = 0; i < Input.touchCount; i++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(i).position;
		      // Forward pad: x from 0.09 to 0.225 of screen height, y from 0.3 to 0.45, measured
		      // from the bottom-left. On a 1080-high screen that is x 97–243 px, y 324–486 px.
		      if ( (TouchPosition.x >=  SH * 0.09f) && (TouchPosition.x <=  SH * 0.225f) && (TouchPosition.y >= SH * 0.3f) && (TouchPosition.y <=  SH *0.45f) )
		      {
		              if (Input.GetTouch(i).phase == TouchPhase.Began)
		              {
		            	  mov_Forword_Check = true;
		            	  mov_Forword_Finger = Input.GetTouch(i).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(i), mov_Forword_Finger))
		      {
		      	  mov_Forword_Check = false;
		      }
		   }
		 // The back, left, right and fire pads below follow the same pattern, each with its own
		 // rectangle and finger.
		 for (int j = 0; j < Input.touchCount; j++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(j).position;
		      if ( (TouchPosition.x >=  SH * 0.09f) && (TouchPosition.x <=  SH * 0.225f) && (TouchPosition.y >= SH * 0f) && (TouchPosition.y <=  SH *0.15f) )
		      {
		              if (Input.GetTouch(j).phase == TouchPhase.Began)
		              {
		            	  mov_Back_Check = true;
		            	  mov_Back_Finger = Input.GetTouch(j).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(j), mov_Back_Finger))
		      {
		      	  mov_Back_Check = false;
		      }
		   }
		 for (int j = 0; j < Input.touchCount; j++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(j).position;
		      if ( (TouchPosition.x >=  SH * 0.0f) && (TouchPosition.x <=  SH * 0.15f) && (TouchPosition.y >= SH * 0.15f) && (TouchPosition.y <=  SH *0.3f) )
		      {
		              if (Input.GetTouch(j).phase == TouchPhase.Began)
		              {
		            	  mov_left_Check = true;
		            	  mov_left_Finger = Input.GetTouch(j).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(j), mov_left_Finger))
		      {
		      	  mov_left_Check = false;
		      }
		   }
		 for (int j = 0; j < Input.touchCount; j++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(j).position;
		      if ( (TouchPosition.x >=  SH * 0.2f) && (TouchPosition.x <=  SH * 0.35f) && (TouchPosition.y >= SH * 0.15f) && (TouchPosition.y <=  SH *0.3f) )
		      {
		              if (Input.GetTouch(j).phase == TouchPhase.Began)
		              {
		            	  mov_Right_Check = true;
		            	  mov_Right_Finger = Input.GetTouch(j).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(j), mov_Right_Finger))
		      {
		      	  mov_Right_Check = false;
		      }
		   }
		 for (int j = 0; j < Input.touchCount; j++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(j).position;
		      if ( (TouchPosition.x >=  SH * 0.05f) && (TouchPosition.x <=  SH * 0.25f) && (TouchPosition.y >= SH * 0.5f) && (TouchPosition.y <=  SH *0.7f) )
		      {
		              if (Input.GetTouch(j).phase == TouchPhase.Began)
		              {
		            	  fire_check = true;
		            	  fire_Finger = Input.GetTouch(j).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(j), fire_Finger))
		      {
		      	  fire_check = false;
		      }
		   }
		
		 for (int j = 0; j < Input.touchCount; j++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(j).position;
		      // Weapon zone acts only on a touch that begins in it, so a held touch starts one change.
		      if ( (TouchPosition.x >=  SH * 0.05f) && (TouchPosition.x <=  SH * 0.25f) && (TouchPosition.y >= SH * 0.75f) && (TouchPosition.y <=  SH *0.95f) && Input.GetTouch(j).phase == TouchPhase.Began )
		      {
		    	
		    	  // Cycles only indices 4, 5, 6, 4. Any other index stays unchanged but still
		    	  // plays the dropout and swaps back to the same weapon through the coroutine.
		    	  if(CurrentWeaponIndex == 4){
		    		  
		    		  CurrentWeaponIndex = 5;
		    		  print("index: "+CurrentWeaponIndex);
		    		 
		    	  }else if(CurrentWeaponIndex == 5){
		    		  CurrentWeaponIndex = 6;
		    		  print("index: "+CurrentWeaponIndex);
		    	  }else if(CurrentWeaponIndex == 6){
		    		  CurrentWeaponIndex = 4;
		    		 print("index: "+CurrentWeaponIndex);
		    	  }
	    		  
		    		  if (CurrentWeaponIndex < 0)
		    		  {
		    		  	CurrentWeaponIndex = WeaponsList.Count - 1;
		    		  }
		    		  
		    		  WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
		    		  WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName,PlayMode.StopAll);
		    		  
		    		  WeaponChanging = true;
		    		  
		    		  // The coroutine waits for the dropout clip's length, then swaps to the
		    		  // weapon at CurrentWeaponIndex.
		    		  StartCoroutine( WeaponChange( WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length ) );
		    		  
		      			}
		      	   }
		

		if(h_mov_check){
			// Turns only while a touch that began in the look area is held, by the mouse X axis
			// times 3.
			PlayerTransform.Rotate(0.0f,Input.GetAxis("Mouse X") * 3.0f,0.0f);
		}
		
		if ( (fire_check) && ShotAnim && MainWeaponGO != null ) {
			MainWeaponSCRIPT.Shooting();
		}
		
		// Pad flags add to the keyboard axes, so keyboard plus pad can reach 2, and opposite pads
		// cancel to 0.
		if(mov_Forword_Check){
			Vertical = Vertical+1;
		}
		if(mov_Back_Check){
			Vertical = Vertical-1;
		}
		if(mov_Right_Check){
			Horizontal = Horizontal+1;
		}
		if(mov_left_Check){
			Horizontal = Horizontal-1;
		}
		
		// J fires once per key press, separately from holding Fire1.
		if ( Input.GetKeyDown(KeyCode.J) )
		{
			MainWeaponSCRIPT.Shooting();
		}
		
		// Q cycles 4, 5, 6 the same way as the weapon pad.
		if ( Input.GetKeyDown(KeyCode.Q) )
		{
			if(CurrentWeaponIndex == 4){
		    		  
		    		  CurrentWeaponIndex = 5;
		    		  print("index: "+CurrentWeaponIndex);
		    		 
		    	  }else if(CurrentWeaponIndex == 5){
		    		  CurrentWeaponIndex = 6;
		    		  print("index: "+CurrentWeaponIndex);
		    	  }else if(CurrentWeaponIndex == 6){
		    		  CurrentWeaponIndex = 4;
		    		 print("index: "+CurrentWeaponIndex);
		    	  }
			
			if (CurrentWeaponIndex < 0)
			{
				CurrentWeaponIndex = WeaponsList.Count - 1;
			}
			
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName,PlayMode.StopAll);
			
			WeaponChanging = true;
			
			StartCoroutine( WeaponChange( WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length ) );
		}
		
		if ( MainWeaponSCRIPT.Reloading == false && WeaponChanging == false )
		{
			// Any nonzero axis plays the walk clip, otherwise the idle clip, each crossfaded over
			// 0.33 s.
			if ( (Horizontal != 0.0f || Vertical != 0.0f) )
			{
				WeaponAnimation.CrossFade(MainWeaponSCRIPT.WalkAnimName,0.33f,PlayMode.StopAll);
			}
			else if ( (Horizontal == 0.0f || Vertical == 0.0f) )
			{
				WeaponAnimation.CrossFade(MainWeaponSCRIPT.IdleAnimName,0.33f,PlayMode.StopAll);
			}
		}
		
		PlayerMovement(Vertical,Horizontal);
		
		
	
		  for (int i = 0; i < Input.touchCount; i++)
		  {
		      Vector2 TouchPosition = Input.GetTouch(i).position;
		      // Look area: from 0.6 of screen height across to the right edge, over the full
		      // height.
		      if ( (TouchPosition.x >=  SH * 0.6f) && (TouchPosition.x <=  SW *1.0f) && (TouchPosition.y >= SH * 0f) && (TouchPosition.y <=  SH *1.0f) )
		      {
		              if (Input.GetTouch(i).phase == TouchPhase.Began)
		              {
		            	  h_mov_check = true;
		            	  h_mov_Finger = Input.GetTouch(i).fingerId;
		              }
		      }
		      if (FingerLifted(Input.GetTouch(i), h_mov_Finger))
		      {
		      	  h_mov_check = false;
		      }
		  }
		
		//Shooting
		ShotAnim = Input.GetButton("Fire1");
		
		//Reloading
		ReloadAnim = Input.GetKeyDown(KeyCode.R);
		if ( ReloadAnim && MainWeaponGO != null )
		{
			MainWeaponSCRIPT.WeaponReload();
		}
		
		if (Input.GetKeyDown(KeyCode.K))
		{
			Screen.showCursor = !Screen.showCursor;
			Screen.lockCursor = !Screen.lockCursor;
		}
		
		//Fire Mode Switch
		if ( Input.GetKeyDown(KeyCode.X) && MainWeaponGO.name == "AutoRifle" )
		{
			MainWeaponSCRIPT.SingleShotMode = !MainWeaponSCRIPT.SingleShotMode;
		}
		
		//Mouse Weapon Change
		if ( Input.GetAxis("Mouse ScrollWheel") > 0.0f ) // back
        {
			// Scrolling up steps forward and wraps to 0; scrolling down and P step back and wrap
			// to the last index.
			CurrentWeaponIndex++;
			if (CurrentWeaponIndex > WeaponsList.Count - 1)
			{
				CurrentWeaponIndex = 0;
			}
			
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName, PlayMode.StopAll);
			
			WeaponChanging = true;
			StartCoroutine(WeaponChange(WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length));
        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0.0f) // forward
        {
            CurrentWeaponIndex--;
			if (CurrentWeaponIndex < 0)
			{
				CurrentWeaponIndex = WeaponsList.Count - 1;
			}
			
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName,PlayMode.StopAll);
			
			WeaponChanging = true;
			
			StartCoroutine( WeaponChange( WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length ) );
        }
		
		if ( Input.GetKeyDown(KeyCode.P) )
		{
			CurrentWeaponIndex--;
			if (CurrentWeaponIndex < 0)
			{
				CurrentWeaponIndex = WeaponsList.Count - 1;
			}
			
			WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].wrapMode = WrapMode.Once;
			WeaponAnimation.Play(MainWeaponSCRIPT.DropoutAnimName,PlayMode.StopAll);
			
			WeaponChanging = true;
			
			StartCoroutine( WeaponChange( WeaponAnimation[MainWeaponSCRIPT.DropoutAnimName].length ) );
		}
		
		// Copied every frame so other scripts can read ammo without holding the Weapon.
		CurrentAmmoInClip = MainWeaponSCRIPT.CurrentAmmoInClip;
		CurrentAmmoInPocket = MainWeaponSCRIPT.CurrentAmmoInPocket;
	}
	
	void OnGUI(){
		GUI.skin = ourSkin;
		
			// GUI rects are measured from the top and touches from the bottom, so this rect (y
			// 0.6–0.95 SH) covers touch y 0.05–0.4 SH, over the movement pads. These buttons only
			// draw; input comes from the touch loops.
			if(GUI.Button(new Rect(SH * 0f,SH * 0.6f,SH*0.35f,SH*0.35f), string.Empty, ourSkin.customStyles[15])){ 
				
			}
			// Covers touch y 0.5–0.7 SH, the fire zone.
			if(GUI.Button(new Rect(SH * 0.05f,SH * 0.3f,SH*0.2f,SH*0.2f), string.Empty, ourSkin.customStyles[6])){ 
				
			}
				// Covers touch y 0.75–0.95 SH, the weapon change zone.
				if(GUI.Button(new Rect(SH * 0.05f,SH * 0.05f,SH*0.2f,SH*0.2f), string.Empty, ourSkin.customStyles[16])){ 
				
			}
	}
	
	IEnumerator WeaponChange (float ChangeTime) 
	{
		// WaitForSeconds uses scaled time, so the swap waits while timeScale is 0.
		yield return new WaitForSeconds(ChangeTime);
		
		WeaponChanging = false;
		
		MainWeaponGO.SetActive(false);
		
		// The index is read when the wait ends, so a change requested during the wait decides
		// which weapon appears.
		MainWeaponGO = WeaponsList[CurrentWeaponIndex];
        MainWeaponGO.SetActive(true);
		
		MainWeaponSCRIPT = MainWeaponGO.GetComponent<Weapon>();
		
		WeaponAnimation = MainWeaponGO.animation;
		
		// Rewinding makes the drop-in clip start from its beginning even if it was left partway
		// through.
		WeaponAnimation.Rewind(MainWeaponSCRIPT.DropinAnimName);
		WeaponAnimation.Play(MainWeaponSCRIPT.DropinAnimName, PlayMode.StopAll);
	}
	
	/// <summary>
	/// True when this touch is the pad's finger lifting or being cancelled, wherever it now is.
	/// </summary>
	bool FingerLifted(Touch PadTouch, int PadFinger)
	{
		return PadTouch.fingerId == PadFinger && (PadTouch.phase == TouchPhase.Ended || PadTouch.phase == TouchPhase.Canceled);
	}
	
	void HideWeapons()
	{
		for ( int i = 0; i < WeaponsList.Count; i++ )
		{
			if ( i != CurrentWeaponIndex )
			{
				WeaponsList[i].animation.Play(MainWeaponSCRIPT.DropoutAnimName, PlayMode.StopAll);
				WeaponsList[i].SetActive(false);
			}
		}
	}
	
	void PlayerMovement(float MoveFactor_V, float MoveFactor_H)
	{
		// Example: speed 10, forward 1, a 0.02 s frame and zero carried Movement give 0.2 units
		// forward, then gravity adds -9.81*0.02*3, about -0.589 in y.
		Movement += PlayerTransform.forward * MoveFactor_V * PlayerMoveSpeed;
		Movement += PlayerTransform.right * MoveFactor_H * PlayerMoveSpeed;
		
		// Scaling after the adds also multiplies the carried value by deltaTime each frame, so the
		// previous displacement fades out.
		Movement *= Time.deltaTime;
		
		Movement += Physics.gravity * Time.deltaTime * 3.0f;
		
		MyPlayerController.Move(Movement);
	}
}
