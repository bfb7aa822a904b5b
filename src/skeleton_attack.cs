/*
 * Counts down toward the player while armed and fires magic_ball_ 2.5 units above itself at zero.
 * It then restarts the count at attack_cd.
 */
using UnityEngine;

public class skeleton_attack : MonoBehaviour {

	private Transform white_transform;
	private Transform this_transform;
	public int attack_cd = 150;
	public int attack_clock;
	public GameObject magic_ball_;
	private Object new_ball;

	// Use this for initialization
	void Start () {
		// The value -1 matches neither branch, so nothing happens until attack_clock is set to a
		// positive value.
		attack_clock = -1;
		white_transform = GameObject.FindWithTag ("Player").transform;
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (attack_clock > 0) {
			attack_clock --;
			// The object turns to face the player only while counting, not on the firing frame.
			this_transform.LookAt (white_transform.position);
		}
		if (attack_clock == 0) {
			Instantiate(magic_ball_, this_transform.position + this_transform.up * 2.5f, this_transform.rotation);
		attack_clock = attack_cd;
		}
	}
}
