/*
 * Draws a row of five skill slots near the bottom-left of the screen, one for each controller on
 * this object. A level-zero skill shows an empty box. Otherwise the icon and the level number are
 * drawn, and the box uses the skin's skillbox style while the matching key is held.
 */
using UnityEngine;

public class white_skill : MonoBehaviour {
	public Texture tornado;
	public Texture explode;
	public Texture black_hole;
	public Texture rain;
	public Texture ice;

	/// <summary>
	/// Fetched once in Start, so all five controllers must sit on this GameObject for the level
	/// reads in OnGUI to work.
	/// </summary>
	private tornado_controller white_tornado;
	private ExplosionController white_explosion;
	private blackhole_controller white_blackhole;
	private rain_controller white_rain;
	private icewall_controller white_icewall;

	public GUISkin skillSkin;

	// Use this for initialization
	void Start () {
		white_tornado = GetComponent<tornado_controller>();
		white_explosion = GetComponent<ExplosionController>();
		white_blackhole = GetComponent<blackhole_controller>();
		white_rain = GetComponent<rain_controller>();
		white_icewall = GetComponent<icewall_controller>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		// The custom styles skillbox and skill_number used below are looked up in this skin.
		GUI.skin = skillSkin;
		if(white_tornado.level == 0){
			// Slots are 36 pixels wide and 50 apart, at x = 71, 121, 171, 221 and 271. They sit
			// 122 pixels above the bottom edge, so they follow the screen height.
			GUI.Box(new Rect(71,Screen.height-122,36,36),string.Empty);
		}else{
			// The keys y, u, i, n and m match the sound handlers' skills. Only the box style
			// depends on the key; the icon is drawn either way.
			if(Input.GetKey("y")){
				GUI.Box(new Rect(71,Screen.height-122,36,36),string.Empty,"skillbox");
			}else{
				GUI.Box(new Rect(71,Screen.height-122,36,36),string.Empty);
			}
			// The 32-pixel icon sits 2 pixels inside the 36-pixel box on each side: 71 + 2 = 73,
			// and 73 + 32 + 2 = 107 = 71 + 36.
			GUI.DrawTexture(new Rect(73,Screen.height-120,32,32),tornado);
			// Adding the integer to string.Empty turns the level into label text.
			GUI.Label(new Rect(73,Screen.height-120,32,32),string.Empty+white_tornado.level,"skill_number");
		}
		if(white_explosion.level == 0){
			GUI.Box(new Rect(121,Screen.height-122,36,36),string.Empty);
		}else{
			if(Input.GetKey("u")){
				GUI.Box(new Rect(121,Screen.height-122,36,36),string.Empty,"skillbox");
			}else{
				GUI.Box(new Rect(121,Screen.height-122,36,36),string.Empty);
			}
			GUI.DrawTexture(new Rect(123,Screen.height-120,32,32),explode);
			GUI.Label(new Rect(123,Screen.height-120,32,32),string.Empty+white_explosion.level,"skill_number");
		}
		if(white_blackhole.level == 0){
			GUI.Box(new Rect(171,Screen.height-122,36,36),string.Empty);
		}else{
			if(Input.GetKey("i")){
				GUI.Box(new Rect(171,Screen.height-122,36,36),string.Empty,"skillbox");
			}else{
				GUI.Box(new Rect(171,Screen.height-122,36,36),string.Empty);
			}
			GUI.DrawTexture(new Rect(173,Screen.height-120,32,32),black_hole);
			GUI.Label(new Rect(173,Screen.height-120,32,32),string.Empty+white_blackhole.level,"skill_number");
		}
		if(white_rain.level == 0){
			GUI.Box(new Rect(221,Screen.height-122,36,36),string.Empty);
		}else{
			if(Input.GetKey("n")){
				GUI.Box(new Rect(221,Screen.height-122,36,36),string.Empty,"skillbox");
			}else{
				GUI.Box(new Rect(221,Screen.height-122,36,36),string.Empty);
			}
			GUI.DrawTexture(new Rect(223,Screen.height-120,32,32),rain);
			GUI.Label(new Rect(223,Screen.height-120,32,32),string.Empty+white_rain.level,"skill_number");
		}
		if(white_icewall.level == 0){
			GUI.Box(new Rect(271,Screen.height-122,36,36),string.Empty);
		}else{
			if(Input.GetKey("m")){
				GUI.Box(new Rect(271,Screen.height-122,36,36),string.Empty,"skillbox");
			}else{
				GUI.Box(new Rect(271,Screen.height-122,36,36),string.Empty);
			}
			GUI.DrawTexture(new Rect(273,Screen.height-120,32,32),ice);
			GUI.Label(new Rect(273,Screen.height-120,32,32),string.Empty+white_icewall.level,"skill_number");
		}
	}
}
