using UnityEngine;

public class rain_controller : MonoBehaviour {
	
	public is_hard is_hard_;

	public bool rain_attacking = false;
	private int rain_cd = 0;
	
	//rain's damage
	private int real_damage;
	public int damage_ = 2;
	
	//general magic player
	private MagicPlayer white_magic;
	
	//singing for attack monster
	public bool rain_singing = false;
	private int rain_singing_cd = 0;
	public int rain_keeping = 50;
	public int rain_keep_singing = 50;
	
	//rain particle system
	public ParticleSystem particle_rain;
	public ParticleSystem particle_splash;
	public float rain_range = 14.1f;
	
	
	//magic level modifier
	public int level;//increasing damage
	
	void Start () {
		if(is_hard_.easy) {
			level = 1;
		}
		else {
			level = 0;
		}
		
		white_magic = GetComponent<MagicPlayer>();
	}
	
	void Update () {
		if(rain_attacking) {
			// Rain strength follows the remaining time; with 50 frames left there are 1000
			// particles and damage of 100 at the base of 2.
			int particle_count = rain_cd * 20;
			particle_rain.maxParticles = particle_count;
			particle_splash.maxParticles = particle_count;
			real_damage = rain_cd * damage_;
		}
		
		if(rain_cd > 0) {
			rain_cd--;
		}
		else {
			rain_attacking = false;
		}
		
		//start singing open the rain hall nembulae
		if(level > 0
			&& Input.GetKeyDown("n")
			&& !white_magic.is_singing) {
			white_magic.is_singing = true;
			rain_singing = true;
			rain_singing_cd = rain_keep_singing;
		}
		
		//singing to send out rain
		if(rain_singing && Input.GetKey("n")) {
			
			//first singing to gather light
			if(rain_singing_cd > 0) {
				rain_singing_cd--;
				white_magic.is_charging = true;//telling other object to sing
				
				if(rain_singing_cd < 5) {
					white_magic.charge_finish_cd = 15;
				}
			}
			
			//second singing to send out rain
			else {
				white_magic.is_charging = false;
				white_magic.charge_finish_cd = 15;
				// Holding n after charging renews the rain every frame, so it lasts until
				// rain_keeping frames after release.
				rain_cd = rain_keeping;
				rain_attacking = true;
			}
		}
		
		//singing end to send out rain after ... second
		if(rain_singing && Input.GetKeyUp("n")) {

			white_magic.is_charging = false;
			white_magic.is_singing = false;
			rain_singing = false;
		}
	}
	
	public int damage() {
		// Each level adds 10 damage on every frame a monster is inside the rain.
		return real_damage + level * 10;
	}
}
