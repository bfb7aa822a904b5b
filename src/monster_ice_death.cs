using UnityEngine;

public class monster_ice_death : MonoBehaviour {

	//skeleton blood's variable
	private skeleton_blood skeleton_blood_;
	
	private icewall_controller white_icewall;

	//die time
	private bool is_die = false;
	private int die_time = 30;
	// Use this for initialization
	void Start () {
		skeleton_blood_ = GetComponent<skeleton_blood>();
		white_icewall = GameObject.FindWithTag("Player").GetComponent<icewall_controller>();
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
				// The ice wall level rises by one per kill and stops at 10.
				if(white_icewall.level < 10) {
					white_icewall.level = white_icewall.level + 1;
				}
			}
		}
	}
}
