/*
 * Counts down a monster's death once its skeleton_blood health reaches zero, then removes it and
 * grows the player's black hole spell.
 */
using UnityEngine;

public class monster_blackhole_death : MonoBehaviour {

	//skeleton blood's variable
	private skeleton_blood skeleton_blood_;
	
	private blackhole_controller white_blackhole;

	//die time
	private bool is_die = false;
	/// <summary>
	/// Update calls left between health reaching zero and removal; is_die stays set, so the
	/// countdown continues even if health rises again.
	/// </summary>
	private int die_time = 30;
	// Use this for initialization
	void Start () {
		skeleton_blood_ = GetComponent<skeleton_blood>();
		white_blackhole = GameObject.FindWithTag("Player").GetComponent<blackhole_controller>();
	}
	
	// Update is called once per frame
	void Update () {
		if(skeleton_blood_.blood <= 0) {
			is_die = true;
		}
		
		if(is_die) {
			if(die_time > 0) {
				die_time--;
			}
			else {
				Monster_controller.monster_sum--;
				Destroy(this.gameObject);
				// Each kill below level 10 adds one level and 0.3 range; e.g. from level 0 and
				// range 3.0, ten kills give level 10 and range 6.0.
				if(white_blackhole.level < 10) {
					white_blackhole.level = white_blackhole.level + 1;
					white_blackhole.black_hole_range = white_blackhole.black_hole_range + 0.3f;
				}
			}
		}
	}
}
