/*
 * Builds a level-select menu of eight buttons in two rows of four. Start reads the selected level
 * and unlock progress from PlayerPrefs. Each OnGUI pass draws every slot whose number is at most
 * levelCounter with its own style from ourSkin.customStyles; clicking one stores that number as
 * currLevel and loads a scene. A slot above levelCounter is drawn with style 9 instead, and
 * clicking it only prints a message.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	public static int score;
	public static int levelcheck;
	public static int levelpreviouscount= 0;
	public int currLevel;
	public int levelCounter;
	public static int levelTemp;
	
	public Texture levelText;
	public GUISkin ourSkin;
	private float SW;
	private float SH;
	
	void Start(){
		// levelCounter defaults to 1 when unset, so on a fresh install level 1 can be chosen.
		currLevel =  PlayerPrefs.GetInt("currLevel");
		levelCounter =  PlayerPrefs.GetInt("levelCounter", 1);
		
		// Width is cached once here and sets each button's x position, width and height. The y
		// position reads Screen.height live on every OnGUI call.
		SW = Screen.width;
		SH = Screen.height;
	}
	void Update () {
	}
	/// <summary>
	/// Level 1 has no locked variant. If a saved levelCounter is below 1, nothing is drawn in that
	/// slot.
	/// </summary>
	void OnGUI () {
		GUI.skin = ourSkin;
		
		//Level1
		if (levelCounter >=1) {
			// Columns sit at 13%, 33%, 53% and 73% of the width. The height is also taken from the
			// width, so buttons keep their shape. On a 1280-pixel-wide screen, this button starts
			// at x 166 and is about 213 by 128 pixels.
			if (GUI.Button(new Rect(SW*0.13f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[1]))
			{
				print ("level1");
				currLevel =1;
				// Saving before LoadLevel writes the chosen level to disk before the scene
				// changes.
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
		
		//Level2
		if (levelCounter >=2){
			if (GUI.Button(new Rect(SW*0.33f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[2]))
			{
				print ("level2");
				currLevel =2;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(3);
			}
		}
		else if (GUI.Button(new Rect(SW*0.33f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level2 locked");
		}
		
		
		//Level 3
		if (levelCounter >=3){
			if (GUI.Button(new Rect(SW*0.53f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[3]))
			{
				print ("level3");
				currLevel =3;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(4);
			}
		}
		else if (GUI.Button(new Rect(SW*0.53f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level3 locked");
		}
		
		//Level4
		if (levelCounter >=4){
			if (GUI.Button(new Rect(SW*0.73f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[4]))
			{
				print ("level4");
				currLevel =4;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(5);
			}
		}
		else if (GUI.Button(new Rect(SW*0.73f, Screen.height*0.25f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level4 locked");
		}
		
		//level5
		if (levelCounter >=5){
			// The second row reuses the same four columns at 60% of the screen height. Its buttons
			// load scene 2, except level 8, which loads scene 5.
			if (GUI.Button(new Rect(SW*0.13f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[5]))
			{
				print ("level5");
				currLevel =5;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
		else if (GUI.Button(new Rect(SW*0.13f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level2 locked");
		}
		
		
		//level6
		if (levelCounter >=6){
			if (GUI.Button(new Rect(SW*0.33f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[6]))
			{
				print ("level6");
				currLevel =6;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
		else if (GUI.Button(new Rect(SW*0.33f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level2 locked");
		}
		
		//level7
		if (levelCounter >=7){
			if (GUI.Button(new Rect(SW*0.53f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[7]))
			{
				print ("level7");
				currLevel =7;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(2);
			}
		}
		else if (GUI.Button(new Rect(Screen.width*0.53f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level3 locked");
		}
		
		//Level8
		if (levelCounter >=8){
			if (GUI.Button(new Rect(Screen.width*0.73f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[8]))
			{
				print ("level4");
				currLevel =8;
				PlayerPrefs.SetInt("currLevel", currLevel);
				PlayerPrefs.Save();
				Application.LoadLevel(5);
			}
		}
		else if (GUI.Button(new Rect(Screen.width*0.73f, Screen.height*0.6f, SW*0.1666f, SW*0.1f), "",ourSkin.customStyles[9])){
			print ("level4 locked");
		}
	
		
		// This check runs inside OnGUI, so Escape is polled alongside button drawing and returns
		// to scene 0.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel(0);
		}
	}
}
