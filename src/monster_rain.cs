/*
 * While the player is alive, it subtracts 10 health per frame whenever the player is within 6
 * horizontal units.
 */
using UnityEngine;

public class monster_rain : MonoBehaviour {
	private GameObject white_;
	private white_blood white_blood_;
	private Transform white_transform;
	private Transform this_transform;
	private Vector3 position_to_white;
	private float distance;
	
	private int rain_attack_time = 80;
	
	// Use this for initialization
	void Start () {
		white_ = GameObject.FindWithTag ("Player");
		white_blood_ = white_.GetComponent<white_blood> ();
		white_transform = white_.transform;
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The count runs from 80 down to 0, which is 81 frames or at most 810 damage; height is
		// ignored.
		if (white_blood_.blood > 0 && rain_attack_time >= 0) {
			position_to_white = white_transform.position - this_transform.position;
			position_to_white.y = 0.0f;
			distance = Vector3.Magnitude(position_to_white);
			if (distance < 6) {
				white_blood_.blood -= 10;
			}			
			rain_attack_time --;
		}
	}
}
