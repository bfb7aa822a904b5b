using UnityEngine;

public class monster_tornado_death : MonoBehaviour {

	//skeleton blood's variable
	private skeleton_blood skeleton_blood_;
	
	private tornado_controller white_tornado;

	//die time
	private bool is_die = false;
	private int die_time = 30;
	// Use this for initialization
	void Start () {
		skeleton_blood_ = GetComponent<skeleton_blood>();
		white_tornado = GameObject.FindWithTag("Player").GetComponent<tornado_controller>();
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
				// This death does not lower the monster count, unlike the other death scripts.
				Destroy(this.gameObject);
				// Only the first such kill unlocks the tornado, since it starts at level 0 and is
				// never raised above 1 here.
				if(white_tornado.level == 0) {
					white_tornado.level = white_tornado.level + 1;
				}
			}
		}
	}
}
