/*
 * Hits the player for a limited number of frames while the player is alive. Each frame, if the
 * player is within 2 units horizontally and 3 units vertically, it subtracts 100 health. It also
 * pushes the player 0.125 units along this object's flattened forward direction.
 */
using UnityEngine;

public class monster_ice : MonoBehaviour {
	private GameObject white_;
	private white_blood white_blood_;
	private Transform white_transform;
	private Transform this_transform;
	private Vector3 position_to_white;
	private float distance;
	private Vector3 direction;

	private int ice_attack_time = 16;

	// Use this for initialization
	void Start () {
		white_ = GameObject.FindWithTag ("Player");
		white_blood_ = white_.GetComponent<white_blood> ();
		white_transform = white_.transform;
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// The count runs from 16 down to 0 inclusive, so there are 17 frames and at most 1700
		// damage. The count advances whether or not the player is hit.
		if (white_blood_.blood > 0 && ice_attack_time >= 0) {
			position_to_white = white_transform.position - this_transform.position;
			if (position_to_white.y < 3.0f && position_to_white.y > -3.0f)
			{
				position_to_white.y = 0.0f;
				distance = Vector3.Magnitude(position_to_white);
				if (distance < 2f) {
					white_blood_.blood -= 100;
					direction = this_transform.forward;
					direction.y = 0.0f;
					white_transform.position = white_transform.position + 0.125f * direction;
				}			
			}
			ice_attack_time --;
		}
	}
}
