/*
 * Builds the HUD. Awake finds the GUI children, sizes the crosshair and fonts from screen width
 * and places them at this object's position. After every Update has run, LateUpdate writes ammo,
 * health, score and best score into them. The best score persists in PlayerPrefs under "best".
 */
using UnityEngine;



public class SimpleGUI : MonoBehaviour {

	public Health Enemy11;
		public Health Enemy12;
		public int score;
		public int best;
		
		public GameObject scoreTxt;
		public GameObject bestObj;
		
		private PlayerController PlayerCtrl;
		private Health PlayerHlth;
	
		private string CurrentAmmoCP;
		private string CurrentAmmoPT;
		private int CurrentHealth;
		private int CurrentHealth2;
	
		private GUITexture CrossAim;
	
		private GUIText AProj;
		private GUIText ADev;
		private GUIText CAmmo;
		private GUIText CHealth;
		private GUIText ScoreTxt;
		private GUIText bestTxt;
		
		private Vector2 CA_Position;
	
		private float SizeTransformX;
		private float SizeTransformY;
	
		private float SizePixelX;
		private float SizePixelY;
	
		private float CASize;
		private float CrossAimSize = 2.2f;
		private int FontSize;
		
	void Start () 
	{
		score = 0;
		// Returns 0 when nothing has been saved. bestObj is found in Awake, which runs before
		// Start.
		best = PlayerPrefs.GetInt("best");
		bestObj.guiText.text = "Best:"+best;
	}
	
	void Awake () 
	{
		scoreTxt = GameObject.FindGameObjectWithTag("score");
		bestObj = GameObject.FindGameObjectWithTag("best");
		
		//InitializeUnits
		CrossAim = transform.FindChild("crossaimgo").GetComponent<GUITexture>();
	
		AProj = transform.FindChild("AProj").GetComponent<GUIText>();
		ADev = transform.FindChild("ADev").GetComponent<GUIText>();
		CAmmo = transform.FindChild("CAmmo").GetComponent<GUIText>();
		CHealth = transform.FindChild("CHealth").GetComponent<GUIText>();
		
		ScoreTxt = transform.FindChild("Score").GetComponent<GUIText>();
		bestTxt = transform.FindChild("best").GetComponent<GUIText>();
		
		// Crosshair side is CrossAimSize/50, 4.4% of screen width, e.g. 84.48 px on a 1920-wide
		// screen; fonts are that size divided by 1.4.
		CASize = CrossAimSize/50*Screen.width;
		// One percent of the screen in pixels. Multiplied by position*100 below, this turns a 0–1
		// position into pixels.
		SizePixelX = Screen.width/100f;
		SizePixelY = Screen.height/100f;
		
		//position the Crosshair
		SizeTransformX = transform.position.x * 100;
		// Read before the transform is zeroed below; after that, the insets and offsets act as
		// absolute pixels.
		SizeTransformY = transform.position.y * 100;
		
		// Example: an x position of 0.5 on a 1920-wide screen gives 960 px, minus CASize/10
		// (8.448), which is 951.55.
		CA_Position = new Vector2 (SizePixelX*SizeTransformX-CASize/10, SizePixelY*SizeTransformY-CASize/10);
		CrossAim.pixelInset = new Rect(CA_Position.x, CA_Position.y, CASize, CASize);
		ADev.pixelOffset = new Vector2(CA_Position.x, CA_Position.y);
		AProj.pixelOffset = new Vector2(CA_Position.x, CA_Position.y);
		CAmmo.pixelOffset = new Vector2(CA_Position.x, CA_Position.y);
		CHealth.pixelOffset = new Vector2(CA_Position.x, CA_Position.y);
		
		FontSize = (int)(CASize/1.4f);
		AProj.fontSize = FontSize;
		ADev.fontSize = FontSize;
		
		ScoreTxt.fontSize = FontSize;
		bestTxt.fontSize = FontSize;
		
		CAmmo.fontSize = FontSize;
		CHealth.fontSize = FontSize;
		
		//always position this object at 0,0,0
		transform.position = Vector3.zero;
		
		//Initialize Variables
		PlayerCtrl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		PlayerHlth = GameObject.FindGameObjectWithTag("Player").GetComponent<Health>();
	}
	
	void LateUpdate() 
	{
		//Gets the information to fill this text out
		CurrentAmmoPT = PlayerCtrl.CurrentAmmoInPocket.ToString();
		CurrentAmmoCP = PlayerCtrl.CurrentAmmoInClip.ToString();
		// The cast truncates, so 99.9 shows as 99.
		CurrentHealth = (int)PlayerHlth.CurrentHealth;
		
		CAmmo.text = "Bullets: " + CurrentAmmoCP + " / " + CurrentAmmoPT;
		
		CHealth.text = "Health: "+CurrentHealth.ToString();
		
		score = ImpactManager.score;
		scoreTxt.guiText.text = "Score: "+score;
		if(best<score){
			best = score;
		bestObj.guiText.text = "Best:"+best;
		}
		
		// Written and saved every frame, whether or not best changed.
		PlayerPrefs.SetInt("best", best);
		PlayerPrefs.Save();
	}
	
	void OnGUI()
	{
	}
}
