/*
 * Shows an in-game pause window from OnGUI. Escape sets pauss, and while it is set the window
 * draws a bgm toggle, a pager through six skeleton info cards, and buttons to resume or to load
 * scene 0. The previous and next buttons keep the card index ID within 0–5, and ShowMonster draws
 * the matching title, image and text.
 */
using UnityEngine;

public class Pauss : MonoBehaviour {
	public GUISkin myGUISkin;
	private Rect windowRect;  
	
	private int ID;
	
	public bool pauss;
	
	public AudioSource bgm;
	public bool bgm_play;
	
	public Texture tornado;
	public Texture explosion;
	public Texture blackhole;
	public Texture rain;
	public Texture icewall;
	public Texture blood;
	
	void Start () {
		// Centres a 350×510 window horizontally with its top 260 pixels above screen centre; for
		// example, at 1920×1080 it sits at (785, 280).
		windowRect = new Rect(Screen.width/2-350/2, (Screen.height/2-260), 350, 510); 
		pauss = false;
		bgm_play = true;
	}
	
	void Update () {
	}
	
	void BgmController(){
		if(bgm_play == true){
			if(GUI.Button(new Rect (Screen.width-80,30,50,50),"","bgm_open")){
				bgm_play = false;
				bgm.Pause();
			}
		}
		else{
			if(GUI.Button(new Rect (Screen.width-80,30,50,50),"","bgm_stop")){
				bgm_play = true;
				
				bgm.Play();
			}
		}
	}
	
	/// <summary>
	/// The parameter shadows the ID field. Each value from 0 to 5 draws one card at fixed offsets
	/// from the window's left edge, and any other value draws nothing.
	/// </summary>
	void ShowMonster(int ID){
		if(ID==0){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_Tornado", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), tornado);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后龙卷风技能增强。\n按y键释放该技能", "MyTextSkin");
		}
			
		if(ID==1){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_Explosion", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), explosion);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后火爆技能增强。\n按u键释放该技能", "MyTextSkin");
		}
		
		if(ID==2){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_BlackHole", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), blackhole);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后黑洞技能增强。\n按i键释放该技能", "MyTextSkin");
		}
		
		if(ID==3){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_Rain", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), rain);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后求雨技能增强。\n按n键释放该技能", "MyTextSkin");
		}
		
		if(ID==4){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_IceWall", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), icewall);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后冰墙技能增强。\n按m键释放该技能", "MyTextSkin");
		}
		
		if(ID==5){
			GUI.Label(new Rect(Screen.width/2-350/2+80, Screen.height/2-160, 184, 31), "Skeleton_Blood", "MyLabelSkin");
			GUI.Box(new Rect(Screen.width/2-350/2+75, Screen.height/2-110, 200, 200), blood);
			GUI.Label(new Rect (Screen.width/2-350/2+50, Screen.height/2+100, 300, 300), "击杀后血量，生命上限\n增加。", "MyTextSkin");
		}
	}
	
	void OnGUI() {		
		// GetKey stays true while Escape is held, so pauss is set again on each call until the key
		// is released.
		if(Input.GetKey(KeyCode.Escape)){
			pauss = true;		}
			
		if(pauss){  
			GUI.skin = myGUISkin;  
			BgmController();
			
			GUI.Box(windowRect, "", "window");
			
			// This button's click result is ignored; it only draws the MyButtonSkin graphic.
			GUI.Button(new Rect(Screen.width/2-350/2+10, (Screen.height/2-240), 49, 77), "", "MyButtonSkin");
			
			if(GUI.Button(new Rect(Screen.width/2-350/2+35, (Screen.height/2-165), 32, 32), "","previous")) {   
				// The bounds checks keep ID within the six cards 0–5, so clicking past either end
				// does nothing.
				if(ID>0){
					ID-=1;
				}		
			}  
			
			if(GUI.Button(new Rect(Screen.width/2-350/2+350-35-30, (Screen.height/2-165), 32, 32), "","next")) {   
				if(ID<5){
					ID+=1;
				}		
			}
			ShowMonster(ID);
			
			if(GUI.Button(new Rect(Screen.width/2-350/2+350/2-120/2, Screen.height/2+220, 120, 30), "返回游戏","ButtonSkin")){
				// Resuming only clears the flag; ID keeps its value, so reopening shows the last
				// card viewed.
				pauss = false;
			}
		
			if(GUI.Button(new Rect(Screen.width/2-350/2+350/2-130/2, Screen.height/2+250, 130, 30), "返回主菜单","ButtonSkin")){
				Application.LoadLevel(0);		
			}
		}
	}
	
}
