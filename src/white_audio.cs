/*
 * Plays skill sound cues from OnGUI. For each skill whose controller on this object has a level
 * above zero, holding its key starts one sound, and releasing the key stops it and plays a second.
 * Holding l starts a counter that plays a third sound after 50 OnGUI calls. All five key handlers
 * share the same two AudioSources.
 */
using UnityEngine;

public class white_audio : MonoBehaviour {

	public AudioSource audio_xuli;
	public AudioSource audio_kanzhao;
	public AudioSource audio_hey;

	/// <summary>
	/// Each flag records that its key was down at the previous check, so Play fires once per press
	/// instead of on every call.
	/// </summary>
	private bool start_u;
	private bool start_y;
	private bool start_i;
	private bool start_n;
	private bool start_m;

	private bool start_l;
	/// <summary>
	/// Counts OnGUI calls since l was pressed. Unity can call OnGUI several times per frame, so
	/// this is not a frame count.
	/// </summary>
	private int t;

	private tornado_controller white_tornado;
	private ExplosionController white_explosion;
	private blackhole_controller white_blackhole;
	private rain_controller white_rain;
	private icewall_controller white_icewall;

	// Use this for initialization
	void Start () {
		white_tornado = GetComponent<tornado_controller>();
		white_explosion = GetComponent<ExplosionController>();
		white_blackhole = GetComponent<blackhole_controller>();
		white_rain = GetComponent<rain_controller>();
		white_icewall = GetComponent<icewall_controller>();
		start_u = false;
		start_y = false;
		start_i = false;
		start_n = false;
		start_l = false;
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void y(){
		if(Input.GetKey("y")){
			if(!start_y){
				audio_xuli.Play();
				start_y = true;
			}
		}else{
			// A release plays the follow-up only if a press was recorded, so an idle key does
			// nothing.
			if(start_y){
				audio_xuli.Stop();
				audio_kanzhao.Play();
				start_y = false;
			}
		}
	}
	
	void u(){
		if(Input.GetKey("u")){
			if(!start_u){
				audio_xuli.Play();
				start_u = true;
			}
		}else{
			if(start_u){
				audio_xuli.Stop();
				audio_kanzhao.Play();
				start_u = false;
			}
		}
	}
	
	void i(){
		if(Input.GetKey("i")){
			if(!start_i){
				audio_xuli.Play();
				start_i = true;
			}
		}else{
			if(start_i){
				audio_xuli.Stop();
				audio_kanzhao.Play();
				start_i = false;
			}
		}
	}
	
	void n(){
		if(Input.GetKey("n")){
			if(!start_n){
				audio_xuli.Play();
				start_n = true;
			}
		}else{
			if(start_n){
				audio_xuli.Stop();
				audio_kanzhao.Play();
				start_n = false;
			}
		}
	}
	
	void m(){
		if(Input.GetKey("m")){
			if(!start_m){
				audio_xuli.Play();
				start_m = true;
			}
		}else{
			if(start_m){
				audio_xuli.Stop();
				audio_kanzhao.Play();
				start_m = false;
			}
		}
	}

	void OnGUI(){
		// A skill at level zero is not polled, so its key makes no sound.
		if(white_tornado.level>0){y();}
		if(white_explosion.level>0){u();}
		if(white_blackhole.level>0){i();}
		if(white_rain.level>0){n();}
		if(white_icewall.level>0){m();}
		if(Input.GetKey("l")){
			start_l = true;
		}
		// Pressing l again during the count does not restart it. At 50 the sound plays and the
		// counter returns to zero.
		if(start_l){
			t++;
		}
		if(t==50){
			audio_hey.Play();
			start_l = false;
			t=0;
		}
	}
}
