/*
 * Runs a repeating 1000-frame tornado cycle aimed at the player. The first frame only loads the
 * counter. At 480 it lights a marker just above the player's current position. At 450 it hides the
 * marker and spawns the tornado prefab there. From 449 to 0 it damages and swirls the player
 * whenever the player is close enough.
 */
using UnityEngine;

public class monster_tornado_controller : MonoBehaviour {
	public GameObject tornado;
	public Light magic_point_light;
	private int tornado_period_cd;
	public float tornado_range = 5f;
	public float damage_ = 1000f;


	private GameObject white_;
	private Transform white_transform;
	private white_blood white_blood_;
	private Transform particle_tornado_transform;
	public Vector3 tornado_position;
	private Transform magic_point_light_transform;
	private Transform this_transform;
	private Vector3 position_white_to_tornado;
	private Rigidbody white_rigidbody;
	private float distance;

	
	private int tornado_period = 1000;
	// Use this for initialization
	void Start () {
		white_ = GameObject.FindWithTag ("Player");
		white_transform = white_.transform;
		white_blood_ = white_.GetComponent<white_blood> ();
		this_transform = transform;
		magic_point_light_transform = magic_point_light.transform;
		white_rigidbody = white_.rigidbody;
	}

	// Update is called once per frame
	void Update () {
		// Once the counter reaches 0, the next frame reloads it, so the cycle is 1001 frames
		// counting that reload.
		if(tornado_period_cd > 0){
			tornado_period_cd --;
			
			// The marker appears 30 frames before the strike, at the spot the player stood on that
			// frame.
			if(tornado_period_cd == 480){
				magic_point_light.range = 5.0f;
				magic_point_light_transform.position = white_transform.position + 0.3f * Vector3.up;	
			}
			if(tornado_period_cd == 450){
				magic_point_light.range = 0f;
				tornado_position = magic_point_light_transform.position;
				Instantiate(tornado, tornado_position, magic_point_light_transform.rotation);
			}

			if (tornado_period_cd < 450 && white_blood_.blood > 0) {
				position_white_to_tornado = tornado_position - white_transform.position;
				// Counts only when the tornado is at most 10 units below the player; the range
				// check is horizontal.
				if (position_white_to_tornado.y > -10)
				{
					position_white_to_tornado.y = 0.0f;
					distance = Vector3.Magnitude(position_white_to_tornado);
					if (distance < tornado_range) {
						// Damage is ceil(1000 / (5 + distance)): 200 per frame at the centre and
						// 100 at a distance of 5.
						white_blood_.blood -= Mathf.CeilToInt(1000/(5f + distance));
						// The 0.1 guard avoids a huge push at the axis. The swirl falls with the
						// square of the distance and uses local space.
						if (distance > 0.1f){
							white_transform.Translate(0.3f * Vector3.Cross(Vector3.up, position_white_to_tornado) / (distance * distance));
							white_rigidbody.AddForce(0.5f * Vector3.up, ForceMode.Force);
						}
					}			
				}
			}
		}
		else{
			tornado_period_cd = tornado_period;
		}
	}
}
