/*
 * Makes this object react to the player's tornado. While the tornado is attacking, is at most 10
 * units below this object and is within its horizontal range, the object is swirled sideways each
 * frame. The swirl strength falls with the square of the distance, and the object also gets a
 * small upward force.
 */
using UnityEngine;

public class magic_effect : MonoBehaviour {

	private GameObject white_;

	private tornado_controller _tornado;
	private rain_controller _rain;
	private Vector3 position_to_tornado;
	private Transform this_transform;
	private float distance;


	// Use this for initialization
	void Start () {
		white_ = GameObject.FindWithTag ("Player");
		_tornado = white_.GetComponent<tornado_controller>();
		_rain = white_.GetComponent<rain_controller>();
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {

		if (_tornado.tornado_attacking) {
			position_to_tornado = _tornado.tornado_position - this_transform.position;
			if (position_to_tornado.y > -10)
			{
				position_to_tornado.y = 0.0f;
				distance = Vector3.Magnitude(position_to_tornado);
				// The 0.1 lower bound avoids dividing by a near-zero squared distance at the
				// tornado's axis.
				if (distance > 0.1f && distance < _tornado.tornado_range) {
					this_transform.Translate(0.3f * Vector3.Cross(Vector3.up, position_to_tornado) / (distance * distance));
					rigidbody.AddForce(0.5f * Vector3.up, ForceMode.Force);
				}
			}		
		}
	}
}
