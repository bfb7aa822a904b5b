/*
 * Holds the dragon's health and takes damage each frame from the player's explosion, tornado, rain
 * and ice-wall controllers. It also takes damage once per trigger entry from "black"-tagged
 * colliders. The is_hard setting picks the maximum health. When health reaches zero, the dragon
 * glides, drops under gravity and is flagged dead. Thirty frames later it sets the win flag and
 * loads scene index 2. Each hit starts a 60-frame window in which OnGUI draws the health bar.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class dragon_blood : MonoBehaviour {
	public is_hard is_hard_;
	public dragon_fly dragon_fly_;
	private dragon_player dragon_player_;
	public Rigidbody this_rigidbody;
	public int blood;
	private GameObject white_;

	private ExplosionController _explosion;
	private blackhole_controller black_hole;
	private tornado_controller _tornado;
	private rain_controller _rain;
	private icewall_controller ice_wall_;
	/// <summary>
	/// Frames left in the hurt window; every hit resets it to 60, and OnGUI draws the bar only
	/// while it is positive.
	/// </summary>
	private int is_hurt;
	private Vector3 position_to_tornado;
	private Transform this_transform;
	private Transform rain_transform;
	private Vector3 position_to_rain;
	private Vector3 postion_to_icewall;
	private float distance;

	protected Animator animator_;
	public win_the_game win_the_game_;
	private bool win_the_dragon;

	/// <summary>
	/// Last damage from the explosion, tornado, rain or ice-wall branches; OnGUI uses it to animate
	/// the bar down.
	/// </summary>
	private int damage;
	public int max_blood = 1000000;
	/// <summary>
	/// Frames between reaching zero health and loading the win scene.
	/// </summary>
	private int die_time = 30;


	public GUISkin blood_GUISkin;
	public Texture blood_red;

	// Use this for initialization
	void Start () {
		dragon_player_ = GetComponent<dragon_player> ();
		animator_ = GetComponent<Animator> ();
		white_ = GameObject.FindWithTag ("Player");
		_explosion = white_.GetComponent<ExplosionController>();
		black_hole = white_.GetComponent<blackhole_controller>();
		_tornado = white_.GetComponent<tornado_controller>();
		_rain = white_.GetComponent<rain_controller>();
		ice_wall_ = white_.GetComponent<icewall_controller>();
		this_transform = transform;
		rain_transform = _rain.transform;
		if (is_hard_.easy) {
			max_blood = 30000;
		}
		else{
			max_blood = 1000000;
		}
		blood = max_blood;
		this_rigidbody = rigidbody;
	}

	
	// Update is called once per frame
	void Update () {
		if(blood > 0 && _explosion != null && _explosion.explosing){
			distance = Vector3.Distance(_explosion.magic_plot_light.transform.position, transform.position);
			if(distance <= _explosion.explosion_range){
				// Damage falls off as range / (range + distance), rounded up. With range 10, a hit
				// at distance 0 deals full damage, and a hit at distance 10 deals half.
				damage = Mathf.CeilToInt(_explosion.damage() * _explosion.explosion_range / (_explosion.explosion_range + distance));
				blood -= damage;
				is_hurt = 60;
			}
		}

		if (blood > 0 && _tornado.tornado_attacking) {
			position_to_tornado = _tornado.tornado_position - this_transform.position;
			// Counts only when the tornado is at most 10 units below the dragon; the range test
			// below is horizontal.
			if (position_to_tornado.y > -10)
			{
				position_to_tornado.y = 0.0f;
				distance = Vector3.Magnitude(position_to_tornado);
				if (distance < _tornado.tornado_range) {
					damage = Mathf.CeilToInt(_tornado.damage() * _tornado.tornado_range / (distance + _tornado.tornado_range));
					blood -= damage;
					is_hurt = 60;
					if (distance > 0.1f){
						// The cross product with up gives a sideways swirl whose strength falls
						// with the square of the distance. The 0.1 guard avoids a huge push at the
						// centre. Translate uses local space by default.
						this_transform.Translate(0.3f * Vector3.Cross(Vector3.up, position_to_tornado) / (distance * distance));
					}
				}			
			}
		}

		if (blood > 0 && _rain.rain_attacking) {
			position_to_rain = rain_transform.position - this_transform.position;
			position_to_rain.y = 0.0f;
			distance = Vector3.Magnitude(position_to_rain);
			// Rain deals a flat amount every frame inside its horizontal range, with no falloff.
			if (distance < _rain.rain_range) {
				damage = _rain.damage();
				blood -= damage;
				is_hurt = 60;
			}
		}

		if (blood > 0 && ice_wall_.icewall_attacking) {
			postion_to_icewall = ice_wall_.icewall_position - this_transform.position;
			// The ice wall hits only within 3 units vertically, and pushes the dragon 0.125 units
			// per frame along the wall's attack_direction.
			if (postion_to_icewall.y < 3.0f && postion_to_icewall.y > -3.0f)
			{
				postion_to_icewall.y = 0.0f;
				distance = Vector3.Magnitude(postion_to_icewall);
				if (distance < ice_wall_.icewall_attack_range) {
					damage = ice_wall_.damage();
					blood -= damage;
					is_hurt = 60;
					this_transform.position = this_transform.position + 0.125f * ice_wall_.attack_direction;
				}			
			}
		}


		// Clamps overkill to 0 so the death check and the GUI never see negative health.
		if (blood < 0) {
			blood = 0;
		}
		// This runs on every frame that health is zero and re-applies the same death state each
		// time.
		if(blood == 0){
			animator_.SetBool("glide", true);
			dragon_fly_.speed = 0;
			dragon_player_.is_dead = true;
			this_rigidbody.useGravity = true;
			win_the_dragon = true;
		}
		if (is_hurt > 0) {
			is_hurt --;
		}
		// Counts die_time down once per frame from the first frame at zero health; it loads the
		// scene after 30 frames.
		if(win_the_dragon){
			die_time --;
			if(die_time <= 0){
				win_the_game_.win = true;
				Application.LoadLevel (2);
			}
		}

	}


	void OnGUI(){
		if (is_hurt > 0) {
			GUI.skin = blood_GUISkin;
			GUI.Box(new Rect(19, 19, (Screen.width / 2) + 2, 20), string.Empty);
			if (blood > 0) {
				// Full health spans half the screen, matching the box. During the first 30 frames
				// of the hurt window, part of the last damage is added back so the bar slides
				// down. With damage 300 and is_hurt 45, it adds 15 * 300 / 30 = 150. The long cast
				// keeps Screen.width * blood within range at the 1,000,000 maximum.
				GUI.DrawTexture (new Rect (20, 20, (long)Screen.width * (blood + Max(0, is_hurt - 30) * damage / 30) / (max_blood * 2), 18), blood_red);
			}
			int blood_show = blood + Max(0, is_hurt - 30) * damage / 30;
			GUI.Label (new Rect ((19 + Screen.width / 2) + 5, 15, 200, 30), string.Empty + blood_show + "/ " + max_blood);
		}
	}

	/// <summary>
	/// Integer maximum; on a tie it returns b.
	/// </summary>
	int Max(int a, int b){
		if (a > b) {
			return a;		
		}
		else{
			return b;
		}
	}

	void OnTriggerEnter(Collider other){
		// Damages only on entering the trigger, so a black collider that stays inside hits once.
		if (blood > 0 && other.tag == "black") {
			blood -= black_hole.damage ();
			is_hurt = 60;
		}
	}

}
