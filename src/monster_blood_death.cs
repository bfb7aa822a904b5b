/*
 * Removes a monster 30 frames after its health reaches zero, then raises the player's maximum
 * health and heals them.
 */
using UnityEngine;

public class monster_blood_death : MonoBehaviour {

	//skeleton blood's variable
	private skeleton_blood skeleton_blood_;
	
	//white blood
	private white_blood white_blood_;
	
	//die time
	private bool is_die = false;
	private int die_time = 30;
	// Use this for initialization
	void Start () {
		skeleton_blood_ = GetComponent<skeleton_blood>();
		white_blood_ = GameObject.FindWithTag("Player").GetComponent<white_blood>();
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
				// Max health grows by 5000 but health by 8000, then health is capped; e.g.
				// 9000/10000 becomes 17000/15000, clamped to 15000/15000.
				if(white_blood_.level < 10) {
					white_blood_.max_blood = white_blood_.max_blood + 5000;
					white_blood_.blood = white_blood_.blood + 8000;
					
					// A negative is_hurt makes white_blood's OnGUI animate the bar filling up over
					// 60 calls.
					white_blood_.is_hurt = -60;
					if(white_blood_.blood > white_blood_.max_blood) {
						white_blood_.blood = white_blood_.max_blood;
					}
				}
			}
		}
	}
}
