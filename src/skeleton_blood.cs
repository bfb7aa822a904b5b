/*
 * Holds a monster's health and each frame subtracts damage from whichever of the player's spells
 * are active and in reach, then drives the hurt and death animations. Start finds the player by
 * tag and its five spell components, which the damage checks read; the black hole instead hits
 * through a trigger. The last damage and the hurt timer feed OnGUI, which shows the hit draining
 * away.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
public class skeleton_blood : MonoBehaviour {

	public is_hard is_hard_;
	
	//skelton health
	public int max_blood = 10000;
	public int blood;
	protected Animator animator_;
	
	//find other gameobject
	private GameObject white_;
	
	//get other object magic control;
	private ExplosionController _explosion;
	private blackhole_controller black_hole;
	private tornado_controller _tornado;
	private rain_controller _rain;
	private icewall_controller ice_wall_;
	
	//monster health time
	private int is_hurt = 0;
	private Vector3 position_to_tornado;
	private Transform this_transform;
	private Transform rain_transform;
	private Vector3 position_to_rain;
	private Vector3 postion_to_icewall;
	private float distance;
	/// <summary>
	/// Last damage taken; OnGUI reads it to animate the bar.
	/// </summary>
	private int damage;
	
	//GUI to show monster blood
	public Texture blood_red;
	public GUISkin blood_GUISkin;

	
	void Start () {
		animator_ = GetComponent<Animator>();
		
		white_ = GameObject.FindWithTag("Player");
		
		_explosion = white_.GetComponent<ExplosionController>();
		black_hole = white_.GetComponent<blackhole_controller>();
		_tornado = white_.GetComponent<tornado_controller>();
		_rain = white_.GetComponent<rain_controller>();
		ice_wall_ = white_.GetComponent<icewall_controller>();
		
		this_transform = transform;
		rain_transform = _rain.transform;
		
		// Difficulty overrides the inspector value: 10000 on easy, 80000 otherwise.
		if(is_hard_.easy) {
			max_blood = 10000;
		}
		else {
			max_blood = 80000;
		}
		
		blood = max_blood;
	}
	
	
	void Update () {
		// Only the explosion component is null-checked; the other spell components are read
		// directly, so the player must carry them.
		if(blood > 0 && _explosion != null && _explosion.explosing) {
			distance = Vector3.Distance(_explosion.magic_plot_light.transform.position, transform.position);
			if(distance <= _explosion.explosion_range) {
				// Damage falls off with distance, full at the centre and half at the edge; e.g. a
				// damage() of 1000, range 4 and distance 4 give ceil(1000*4/8) = 500.
				damage = Mathf.CeilToInt(_explosion.damage() * _explosion.explosion_range / (_explosion.explosion_range + distance) );
				blood = blood - damage;
				is_hurt = 60;
			}
		}
		
		if(blood > 0 && _tornado.tornado_attacking) {
			position_to_tornado = _tornado.tornado_position - this_transform.position;

			// Monsters more than 10 units above the tornado point are skipped; height is then
			// dropped so only horizontal distance counts.
			if(position_to_tornado.y > -10) {
				position_to_tornado.y = 0;
				distance = Vector3.Magnitude(position_to_tornado);
				if(distance < _tornado.tornado_range) {
					damage = Mathf.CeilToInt(_tornado.damage() * _tornado.tornado_range / (distance + _tornado.tornado_range));
					blood = blood - damage;
					is_hurt = 60;
					

					//using flaw to make tornado affect to monster			
					if(distance > 0.1f) {
						// Up crossed with the horizontal offset is perpendicular to it with the
						// same length, so the monster circles the tornado by 0.3/distance per
						// frame; the 0.1 guard bounds that step.
						this_transform.Translate(0.3f * Vector3.Cross(
							Vector3.up, position_to_tornado) / (distance * distance));
						rigidbody.AddForce(0.5f * Vector3.up, ForceMode.Force);
					}
				}
			}
		}
		
		if(blood > 0 && _rain.rain_attacking) {
			position_to_rain = rain_transform.position - this_transform.position;
			position_to_rain.y = 0;
			distance = Vector3.Magnitude(position_to_rain);
			
			if(distance < _rain.rain_range) {
				// Rain deals its flat damage every frame the monster stays inside the range.
				damage = _rain.damage();
				blood = blood - damage;
				is_hurt = 60;
			}
		}
		
		if(blood > 0 && ice_wall_.icewall_attacking) {
			postion_to_icewall = ice_wall_.icewall_position - this_transform.position;
			
			// Only monsters within 3 units of the wall's height count.
			if(postion_to_icewall.y < 3 && postion_to_icewall.y > -3) {
				
				postion_to_icewall.y = 0;
				distance = Vector3.Magnitude(postion_to_icewall);
				
				if(distance < ice_wall_.icewall_attack_range) {
					damage = ice_wall_.damage();
					blood = blood - damage;
					is_hurt = 60;
					
					// Each frame in range pushes the monster 0.125 units along the attack
					// direction.
					this_transform.position = this_transform.position + 0.125f * ice_wall_.attack_direction;
				}
			}
		}
		
		// Clamping lets the exact-zero death check below match any overkill.
		if(blood < 0) {
			blood = 0;
		}
		
		if(blood == 0) {
			animator_.SetBool("dead", true);
			
			GetComponent<CharacterController>().height = 0f;
			
			rigidbody.useGravity = true;
		}
		
		if(is_hurt > 0) {
			// The ishurt flag is true for one frame only, at 60; a new hit resets the counter to
			// 60.
			if(is_hurt == 60) {
				animator_.SetBool("ishurt", true);
			}
			
			if(is_hurt == 59) {
				animator_.SetBool("ishurt", false);
			}
			
			is_hurt--;
		}
	}
	
	void OnGUI() {
		if(is_hurt > 0) {
			GUI.skin = blood_GUISkin;
			
			GUI.Box (new Rect (19, 19, Screen.width / 2 + 2, 20), string.Empty);
			if(blood > 0) {
				GUI.DrawTexture(
					new Rect (20, 20, Screen.width * (blood + Max(0, is_hurt - 30) * damage / 30) / (max_blood * 2) , 18), blood_red);
			}
			
			int current_blood = blood + Max(0, is_hurt - 30) * damage / 30;
			
			GUI.Label (new Rect(19 + Screen.width / 2 + 5, 15, 200, 30), 
				string.Empty + current_blood + "/ " + max_blood);
		}
	}

	int Max (int a, int b) {
		if(a > b) return a;
		else return b;
	}
	
	void OnTriggerEnter(Collider other) {
		if(blood > 0 && other.tag == "black") {
			// Damage lands once per trigger entry, using the black hole's random three-level
			// factor.
			damage = black_hole.damage();
			blood = blood - damage;
			is_hurt = 60;
		}
		
	}
}
