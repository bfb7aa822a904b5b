/*
 * Holds the player's health, takes fixed damage from tagged monster hits, and draws the health
 * bar. OnGUI does the per-call work: a positive is_hurt animates the last hit draining, a negative
 * one animates a heal filling, and once health is at or below zero a countdown loads scene 2.
 */
using UnityEngine;

public class white_blood : MonoBehaviour {
	public is_hard is_hard_;
	
	public bool white_die;
	private int die_time;
	
	//white health
	public int max_blood = 10000;
	public int blood;
	private MagicPlayer magic_player;
	
	//hurt
	private int damage;
	public int is_hurt;
	
	//GUI to show blood
	public GUISkin blood_GUISkin;
	public Texture blood_red;
	
	//magic level
	public int level;
	
	void Start () {
		die_time = 90;
		// Easy difficulty gives ten times the health: 100000 instead of 10000.
		if(is_hard_.easy) {
			max_blood = 100000;
		}
		else {
			max_blood = 10000;
		}
		
		level = 0;
		blood = max_blood;
		
		magic_player = GetComponent<MagicPlayer>();
		white_die = false;
	}
	
	void Update () {
		
	}
	
		
	void OnGUI() {
		GUI.skin = blood_GUISkin;
		GUI.Box (new Rect (68, Screen.height - 40 - 40, Screen.width / 5 + 2, 20), string.Empty);
		if(is_hurt > 0) {
			// For the first 30 of 60 calls the shown value includes a shrinking part of the last
			// damage; e.g. damage 1000 at is_hurt 50 shows 20*1000/30 = 666 above actual.
			int current_blood = blood + Max(0, is_hurt - 30) * damage / 30;
			GUI.Label (new Rect(68 + Screen.width / 5 + 2 + 5, Screen.height - 40 - 4 - 40, 200, 30),
				string.Empty + Max(0, current_blood)+ "/ " + max_blood);
				if(blood > 0) {
					GUI.DrawTexture(
					new Rect (69 , (Screen.height - 40 - 40) + 1, Screen.width * current_blood / (5 * max_blood) , 18), blood_red);
				}
			
			is_hurt = is_hurt - 1;
		}
		
		else if(is_hurt < 0) {
			// Heals animate with a fixed 1500, so at is_hurt -60 the shown value starts 1500 below
			// current health and rises to it.
			damage = 1500;
			
			int current_blood = blood - Max(0, -is_hurt - 30) * damage / 30;
			GUI.Label (new Rect(68 + Screen.width / 5 + 2 + 5, Screen.height - 40 - 4 - 40, 200, 30),  
				string.Empty + Max(0, current_blood) + "/ " + max_blood);
				if(blood > 0) {
					GUI.DrawTexture(new Rect (69, (Screen.height - 40 - 40) +1 , Screen.width * current_blood / (5 * max_blood) , 18), blood_red);
				}
			
			is_hurt = is_hurt + 1;
		}
		
		else {
			GUI.Label (new Rect(68 + Screen.width / 5 + 2 + 5, Screen.height - 40 - 4 - 40, 200, 30), string.Empty + Max(0, blood) + "/ " + max_blood);
			if(blood > 0) {
				GUI.DrawTexture(
					new Rect (69, (Screen.height - 40 - 40) + 1, Screen.width * blood / (5 *max_blood) , 18), blood_red);
			}
		}
		
		// Death latches; die_time then counts down from 90, once per OnGUI call, before scene
		// index 2 loads.
		if (blood <= 0)
		{
			white_die = true;
		}
		
		if (white_die)
		{
			die_time--;
			if (die_time <= 0)
			{
				Application.LoadLevel(2);
			}
		}
		
		
	}
	
	int Max (int a, int b) {
		if(a > b) return a;
		else return b;
	}

	void OnTriggerEnter(Collider other) {

		// Each tag costs a fixed amount, 1000 for an attack and 2000 for explosions and black
		// holes; health may go negative, so the labels clamp it with Max.
		if(blood > 0 && other.tag == "monster_attack") {
			damage = 1000;
			blood = blood - damage;
			magic_player.is_hurt = true;
			is_hurt = 60;
		}
		
		if(blood > 0 && other.tag == "monster_explosion") {
			damage = 2000;
			blood = blood - damage;
			magic_player.is_hurt = true;
			is_hurt = 60;
		}
		
		if(blood > 0 && other.tag == "monster_black") {
			damage = 2000;
			blood = blood - damage;
			magic_player.is_hurt = true;
			is_hurt = 60;
		}
	}
}
