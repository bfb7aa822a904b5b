/*
 * Drives the player's Animator each frame from keyboard input, health and the state of the spell
 * controllers on the same object. A hurt frame cancels every spell's singing flag and the jump
 * flags, then clears is_hurt again. The singing state is then recomputed from the five
 * controllers, so the Animator's magic_singing shows whether any of them is singing. Charge
 * particles run at 1000 while is_charging is true. After that they switch to a faster
 * 1500-particle burst while charge_finish_cd counts down, and then turn off.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class MagicPlayer : MonoBehaviour {
	public bool is_singing = false;
	protected Animator animator;
	/// <summary>
	/// Frames left before "j" can trigger fly_back again.
	/// </summary>
	private int fly_back_cd = 0;
	public ParticleSystem particle_charging;
	public ParticleSystem particle_charged;
	public bool is_charging = false;
	/// <summary>
	/// Frames of the post-charge particle burst; it only counts down while is_charging is false.
	/// </summary>
	public int charge_finish_cd = 0;
	/// <summary>
	/// One-shot flag: Update acts on it and resets it to false in the same frame.
	/// </summary>
	public bool is_hurt = false;

	private tornado_controller _tornado;
	private blackhole_controller _black_hole;
	private ExplosionController _explosion;
	private rain_controller _rain;
	private icewall_controller ice_wall;
	public Light magic_point_light;
	private white_blood white_blood_;
	private CharacterController white_character_;

	// Use this for initialization
	void Start () {
		ice_wall = GetComponent<icewall_controller>();
		_tornado = GetComponent<tornado_controller>();
		_black_hole = GetComponent<blackhole_controller>();
		_explosion = GetComponent<ExplosionController>();
		_rain = GetComponent<rain_controller>();
		animator = GetComponent<Animator> ();
		white_blood_ = GetComponent<white_blood>();
		fly_back_cd = 0;
		is_singing = false;
		white_character_ = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		if (animator){
			// This is not a return: while dead, this block runs every frame and input is still
			// read below.
			if (white_blood_.blood <= 0) {
				animator.SetBool ("dead", true);
				white_character_.height = 0;
				rigidbody.useGravity = true;
			}	
			animator.SetBool("ishurt", is_hurt);
			if (is_hurt) {
				animator.SetBool("fly_back", false);
				animator.SetBool("big_jump", false);
				animator.SetBool ("jump", false);
				// The chained assignment clears every spell's singing flag, and is_singing, in one
				// statement.
				is_singing = _tornado.tornado_singing = _black_hole.black_singing = _explosion.explosion_singing = _rain.rain_singing = ice_wall.icewall_singing = false;
				animator.SetBool ("magic_singing", is_singing);
				is_charging = false;
				magic_point_light.range = 0f;
				is_hurt = false;

			}
			// Because the cooldown branch forces fly_back false, the flag is true for one frame
			// only. For example, pressing "j" at frame 0 sets the cooldown to 60. It reaches 0 at
			// frame 60, and "j" works again from frame 61.
			if(fly_back_cd <= 0){
				if (Input.GetKeyDown ("j")) {
					animator.SetBool("fly_back", true);
					fly_back_cd = 60;
				} 
			} 
			else {
				animator.SetBool("fly_back", false);
				fly_back_cd --;
			}

			// GetKeyDown is true only on the frame of the press, so big_jump and jump are
			// one-frame pulses.
			if (Input.GetKeyDown ("k")) {
				animator.SetBool("big_jump", true);
			} 
			else {
				animator.SetBool("big_jump", false);
			}
			if (Input.GetKeyDown ("l")) {
				animator.SetBool("jump", true);
			} 
			else {
				animator.SetBool("jump", false);	
			}
			// This is recomputed after the hurt reset, so the Animator flag stays off only while
			// every controller keeps its flag false.
			is_singing = _tornado.tornado_singing || _black_hole.black_singing || _explosion.explosion_singing || _rain.rain_singing || ice_wall.icewall_singing;
			animator.SetBool("magic_singing", is_singing);
			if (is_charging) {
				particle_charging.maxParticles = 1000;		
			}
			else{
				if (charge_finish_cd > 0) {
					charge_finish_cd --;
					particle_charging.maxParticles = 1500;
					particle_charging.startSpeed = 0.131f;
				}
				else{
					particle_charging.maxParticles = 0;
					particle_charging.startSpeed = 0.031f;
				}
			}
		}
	}
}
