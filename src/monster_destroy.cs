/*
 * Measures the horizontal distance to the player every frame. The first time it is within 20
 * units, it arms this object's skeleton_attack with a random 1 to 148 frame delay. Beyond 40
 * units, it lowers the static Monster_controller.monster_sum by one and destroys the object.
 */
using UnityEngine;

public class monster_destroy : MonoBehaviour {

	private Transform this_transform;
	private Transform white_transform;
	private GameObject white_;
	/// <summary>
	/// Reused buffers for the flattened positions; y is zeroed so height differences are ignored.
	/// </summary>
	private Vector3 white = new Vector3 (0f, 0f, 0f);
	private Vector3 monster = new Vector3 (0f, 0f, 0f);
	public float distance_to_player;
	private skeleton_attack skeleton_attack_;

	private bool not_begin_to_attack = true;


	// Use this for initialization
	void Start () {
		skeleton_attack_ = GetComponent<skeleton_attack> ();
		white_ = GameObject.FindGameObjectWithTag ("Player");
		white_transform = white_.transform;
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
		white = new Vector3 (white_transform.position.x, 0f, white_transform.position.z);
		monster =  new Vector3(this_transform.position.x, 0f, this_transform.position.z);
		distance_to_player = Vector3.Distance (white, monster);

		// The flag makes arming happen only once, even if the player leaves and returns.
		if (not_begin_to_attack && distance_to_player <= 20.0f) {
			not_begin_to_attack = false;
			skeleton_attack_.attack_clock = Random.Range (1, 149);
		}

		if (distance_to_player > 40.0f) {
			Monster_controller.monster_sum --;
			Destroy(gameObject);		
		}
	}
}
