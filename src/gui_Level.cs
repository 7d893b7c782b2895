/*
 * Runs a level's pause, quit and level-complete screens through gamestate: 0 playing, 1 paused, 2
 * quit box, 3 level complete. Update freezes time in states 1 to 3. Once the score passes the
 * current level's target, it moves to state 3 and unlocks the next level in PlayerPrefs. OnGUI
 * draws the buttons for the current state and loads scenes. currLevel and levelCounter are read
 * from PlayerPrefs and written back to it.
 */
using UnityEngine;

public class gui_Level : MonoBehaviour {
	public int gamestate;
	private Texture pause;
	private Texture resume;
	private Texture restart;
	private Texture mainmenu;
	private Texture nextlevel;
	public Texture pausebox;
	public Texture quitbox;
	public Texture nextlevelbox;

	public float SW;
	public float SH;
	
	public GUISkin level_Skin;
	
	public int currScore;
	public int currLevel;
	public int levelCounter;
	
	// Use this for initialization
	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		
		gamestate = 0;
		// Both read 0 when nothing has been saved.
		currLevel = PlayerPrefs.GetInt("currLevel");
		levelCounter = PlayerPrefs.GetInt("levelCounter");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only the buttons set timeScale back to 1, right before they change state or load a
		// scene.
		if(gamestate == 1 || gamestate ==2 || gamestate ==3){
			Time.timeScale = 0;
		}
		currScore = ImpactManager.score;
		// Targets: more than 23 points on levels 1 and 2, more than 47 on level 3, more than 500
		// on level 4. gamestate is set again every frame while the score stays above the target.
		if(currScore>23 && currLevel==1){
					gamestate=3;
			// Raises the unlock only when it is not already past this level. For example, on level
			// 2 with levelCounter 5, nothing changes.
			if(levelCounter<=currLevel){
							levelCounter=2;
			PlayerPrefs.SetInt("levelCounter", levelCounter);
			PlayerPrefs.Save();
			}
			
		}else if(currScore>23 && currLevel==2){
					gamestate=3;
			if(levelCounter<=currLevel){
							levelCounter=3;
			PlayerPrefs.SetInt("levelCounter", levelCounter);
			PlayerPrefs.Save();
			}
			
		}else if(currScore>47 && currLevel==3){
					gamestate=3;
			if(levelCounter<=currLevel){
				levelCounter=4;
			PlayerPrefs.SetInt("levelCounter", levelCounter);
			PlayerPrefs.Save();
			}
			
		}else if(currScore>500 && currLevel==4){
					gamestate=3;
			if(levelCounter<=currLevel){
			}
			
		}
				
	}
	
	void OnGUI(){
		GUI.skin = level_Skin;
		if(gamestate == 0){
			// Pause button: a square 0.2 of screen height on each side, placed at 85% of width and
			// 20% of height from the top.
			if(GUI.Button(new Rect(SW*0.85f,SH*0.2f,SH*0.2f,SH*0.2f), string.Empty, level_Skin.customStyles[1])){ 
				print("pause");
					
					Time.timeScale = 0;
					
					gamestate = 1;
				}

		}
		
		if(gamestate == 1){

			 // The dialog fills the middle 70% of width and 50% of height, and its buttons sit at
			 // 55% of height.
			 Graphics.DrawTexture(new Rect(SW*0.15f,SH*0.25f,SW*0.7f,SH*0.5f),pausebox);
			if(GUI.Button(new Rect(SW*0.2f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[2])){ 
				print("resume");
					
					Time.timeScale = 1;
					gamestate = 0;
				}
			if(GUI.Button(new Rect(SW*0.41f ,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[3])){ 
				print("Replay");
				
				Time.timeScale = 1;
					gamestate = 0;
					Application.LoadLevel(Application.loadedLevel);
				//reset level
				}
			if(GUI.Button(new Rect(SW*0.62f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[4])){ 
				print("main menu");
				//load main menu
					
				Application.LoadLevel (0);
				Time.timeScale = 1;
					gamestate = 0;
				Application.LoadLevel(0);
				}
		}
				if(gamestate == 2){
			Graphics.DrawTexture(new Rect(SW*0.15f,SH*0.25f,SW*0.7f,SH*0.5f),quitbox);
			
			if(GUI.Button(new Rect(SW*0.2f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[4])){ 
				print("main menu");
				
				Application.LoadLevel (0);
				Time.timeScale = 1;
					gamestate = 0;
				Application.LoadLevel(0);
				}
			if(GUI.Button(new Rect(SW*0.62f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[3])){ 
				print("Replay");
				
				Time.timeScale = 1;
					gamestate = 0;
					Application.LoadLevel(Application.loadedLevel);
				//reset level
				}
		}
		if(gamestate == 3){
			 Graphics.DrawTexture(new Rect(SW*0.15f,SH*0.25f,SW*0.7f,SH*0.5f),nextlevelbox);
			if(GUI.Button(new Rect(SW*0.2f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[3])){ 
				print("replay");
					
					Time.timeScale = 1;
					gamestate = 0;
				Application.LoadLevel(Application.loadedLevel);
				}
			if(GUI.Button(new Rect(SW*0.62f,SH*0.55f,SW*0.18f,SW*0.1f), string.Empty, level_Skin.customStyles[5])){ 
				print("Next Level");
				PlayerPrefs.Save();
				Time.timeScale = 1;
					gamestate = 0;
				// Scene index is level + 1: level 2 loads scene 3, level 4 scene 5. Level 5 loads scene
				// 2, as the level select does.
				if(levelCounter <= 4){
					// currLevel is advanced and saved before loading, so the next scene reads the
					// new level in Start.
					currLevel ++;
					PlayerPrefs.SetInt("currLevel", currLevel);
			PlayerPrefs.Save();
			if(currLevel == 2){
				Application.LoadLevel(3);
			}else if(currLevel == 3){
				Application.LoadLevel(4);
			}else if(currLevel == 4){
				Application.LoadLevel(5);
			}else if(currLevel == 5){
				Application.LoadLevel(2);
			}

				}
				}
		}
		
		// Escape opens the pause screen from any state; Update stops time on the following frame.
		if(Input.GetKeyDown(KeyCode.Escape)){
					gamestate = 1;
			}
	}
	
}
