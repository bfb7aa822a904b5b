/*
 * If the player falls below y = -100, it takes 1000 health. The player is then moved to y = 100,
 * keeping x and z.
 */
using UnityEngine;

public class recycle_white : MonoBehaviour {
	private GameObject white_;
	private Transform white_transform;
	private white_blood white_blood_;
	private Vector3 white_position;

	// Use this for initialization
	void Start () {
		white_ = GameObject.FindWithTag ("Player");
		white_transform = white_.transform;
		white_blood_ = white_.GetComponent<white_blood>();
	}
	
	// Update is called once per frame
	void Update () {
		if (white_transform.position.y < -100) {
			white_blood_.blood -= 1000;
			white_position = white_transform.position;
			white_position.y = 100;
			white_transform.position = white_position;
		}
	}
}
