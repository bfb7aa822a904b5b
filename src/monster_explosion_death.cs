using UnityEngine;

public class monster_explosion_death : MonoBehaviour {

	//skeleton blood's variable
	private skeleton_blood skeleton_blood_;
	
	private ExplosionController white_explosion;

	//die time
	private bool is_die = false;
	private int die_time = 30;
	// Use this for initialization
	void Start () {
		skeleton_blood_ = GetComponent<skeleton_blood>();
		white_explosion = GameObject.FindWithTag("Player").GetComponent<ExplosionController>();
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
				// The explosion level rises by one per kill and stops at 10.
				if(white_explosion.level < 10) {
					white_explosion.level = white_explosion.level + 1;
				}
			}
		}
	}
}
