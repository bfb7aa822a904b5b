/*
 * Drives the title screen from OnGUI as a small state machine. The main menu and difficulty
 * screens switch gameState through buttons. STATE_START plays a three-image intro, counted down
 * across GUI calls, then copies the chosen difficulty into is_hard_ and loads scene 1. STATE_END
 * quits the application. A shared corner button pauses or resumes the bgm source.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public is_hard is_hard_;

	public dragon_blood dragon_blood_;
	public white_blood white_blood_;
	
	private int gameState;
	public int toolbarInt;
	
	public Texture textureBegin1;
	public Texture textureBegin2;
	public Texture textureBegin3;
	
	private bool bgm_play;
	
	public GUISkin myGUISkin; 
	public Texture textureBG;
	public AudioSource bgm;
	
	private Rect windowRect;
	
	private bool level_easy;
	private bool level_bt;

	private int last_time;
	
 	public const int STATE_MAINMENU = 0;
 	public const int STATE_START = 1;
	public const int STATE_SET = 2;
	public const int STATE_END = 3;

	void Start(){
		gameState = STATE_MAINMENU;
		bgm_play = true;
		level_easy = true;
		level_bt = false;

		// Sets the intro length in OnGUI calls, which can happen several times per frame: 450
		// calls for each of three images, counted down by Beginmovie.
		last_time = 1350;
	}

	void Update() {
	
	}
	
	void BgmController(){
		// bgm_play starts true and tracks playback; each click flips it and pauses or resumes the
		// source, and the button style shows which state is current.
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

	void Beginmovie(){
		// Thresholds 900 and 450 split the 1350 count into three 450-call slides; for example, at
		// 700 the second image shows.
		if (last_time > 900) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBegin1);
			last_time --;
		} else if (last_time > 450) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBegin2);
			last_time --;
		} else if (last_time > 0) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBegin3);
			last_time --;
		} else {
			gameState = STATE_START;
			if(level_easy == true){
				is_hard_.easy = true;
			}
			else{
				is_hard_.easy = false;
			}
			Application.LoadLevel(1);
		}

		// Holding the mouse skips 450 per call, so the counter can drop below 0; any value at or
		// below 0 then takes the final branch.
		if (Input.GetMouseButton(0) == true) {
			last_time -= 450;
		}
	}
	
	void RenderMainMenu() {
		GUI.skin = myGUISkin;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), textureBG);			
		GUI.Label(new Rect (Screen.width/2-256, 40, 512, 128),"Little Witch Monica","title");
		
		BgmController();
		
		if (GUI.Button (new Rect (Screen.width / 2 - 162, Screen.height / 2 - 105, 323, 105), "开始游戏")) {
			gameState = STATE_START;
		}
		
		if (GUI.Button (new Rect(Screen.width/2-162, Screen.height/2+20, 323, 105), "设置难度")) {
			gameState = STATE_SET;
		}
		
		if(GUI.Button (new Rect (Screen.width / 2 - 162, Screen.height/2+40+105, 323, 105), "结束游戏")) {
			gameState = STATE_END;
		}
	}
	
	void RenderSet(){
		GUI.skin = myGUISkin;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), textureBG);
		
		BgmController();
			
		// The two toggles act as radio buttons. The checked one is drawn with a fixed true, so it
		// cannot be unchecked. Clicking the other one flips level_easy, and level_bt is kept as
		// its opposite.
		if(level_easy == true){
			GUI.Toggle(new Rect(Screen.width/2-35, Screen.height/2-50, 100, 20), true , "");
			level_bt = GUI.Toggle(new Rect(Screen.width/2-35, Screen.height/2-10, 100 , 20), false, "");
			if(level_bt == true){
				level_easy = false;
			}
		}
		else{
			level_easy = GUI.Toggle(new Rect(Screen.width/2-35, Screen.height/2-50, 100 , 20), false, "");
			GUI.Toggle(new Rect(Screen.width/2-35, Screen.height/2-10, 100, 20), true, "");
			if(level_easy == true){
				level_bt = false;
			}
		}		
		
		// Style toggleTexture2 marks the selected option's label and toggleTexture marks the
		// other.
		if(level_easy){
			GUI.Label(new Rect(Screen.width/2-15, (Screen.height/2-50-12), 50, 50), "简单","toggleTexture2");
		}
		else{
			GUI.Label(new Rect(Screen.width/2-15, (Screen.height/2-50-12), 50, 50), "简单","toggleTexture");
		}
		
		if(level_bt){
			GUI.Label(new Rect(Screen.width/2-15, (Screen.height/2-10-12), 50, 50), "地狱","toggleTexture2");
		}
		else{
			GUI.Label(new Rect(Screen.width/2-15, (Screen.height/2-10-12), 50, 50), "地狱","toggleTexture");
		}
		
		if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 +30, 100, 50), "返回","backbutton")) {
			gameState = STATE_MAINMENU;
		}
	}
	
	void OnGUI() {
		GUI.skin = myGUISkin;
		switch (gameState) {
		case STATE_MAINMENU:
			RenderMainMenu ();
			break;
			
		case STATE_START:
			Beginmovie ();
			break;
		
		case STATE_SET:
			RenderSet();
			break;
			
		case STATE_END:
            Application.Quit();
			break;
		}
	}
}
