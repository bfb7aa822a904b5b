/*
 * While the dragon is alive, it pins this object 10 units above the player and spins it about the
 * vertical axis by speed degrees per frame. The angle wraps to stay within 0 to 360.
 */
using UnityEngine;

public class dragon_fly : MonoBehaviour {

	private Transform this_transform;
	private float angle_;
	public float speed = 3.5f;
	private Transform white_transform;
	public dragon_player dragon_player_;

	// Use this for initialization
	void Start () {
		this_transform = transform;
		white_transform = GameObject.FindWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (dragon_player_.is_dead) {
			return;
		}
		this_transform.position = white_transform.position + 10 * Vector3.up;
		angle_ += speed;
		if (angle_ > 360) {
		    angle_ -= 360;
		}
		this_transform.rotation = Quaternion.AngleAxis (angle_, Vector3.up);
	}
}
