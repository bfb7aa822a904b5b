/*
 * Uses the same timing as a magic ball. It grows over about 23 frames, then switches to a
 * stretched flight scale and moves forward. It shrinks over its last 25 frames and dies at 600. On
 * trigger contact it instead spawns the magic and magic_attack_range prefabs where it is, and ends
 * itself on the next frame.
 */
using UnityEngine;

public class monster_magic_rock : MonoBehaviour {
	private int lifetime = 600;
	public int damage_ = 1000;
	public GameObject magic;
	public GameObject magic_attack_range;
	private float speed = 6f;
	private Transform white_transform;
	private SphereCollider ball_collider;
	
	private Vector3 max_scale;
	private Vector3 fly_scale;
	private bool is_flying;
	private Vector3 fly_direction;
	private Transform this_transform;
	
	// Use this for initialization
	void Start () {
		max_scale = new Vector3 (1.0f, 1.0f, 1.0f);
		white_transform = GameObject.FindWithTag ("Player").transform;
		ball_collider = GetComponent<SphereCollider> ();
		this_transform = transform;
		this_transform.LookAt (white_transform.position + white_transform.up);
		initialize (0.5f, 1f, this_transform.forward);
	}
	
	
	// Update is called once per frame
	void Update () {
		if (is_flying) {
			this_transform.position = this_transform.position + this_transform.forward * speed;
		}
		lifetime --;

		// After the decrement, lifetime 599 to 577 scales from 0.04 to 0.92 of max_scale.
		if (lifetime >= 600 - 25 + 2) {
			this_transform.localScale = max_scale * ((600 - lifetime) / 25.0f);
		}
		// At lifetime 576 and 575 the flight scale is applied and movement starts.
		if (lifetime <= 600 - 25 && lifetime >= 600 - 25 - 1) {
			this_transform.localScale = fly_scale;
			is_flying = true;
		}
		if (lifetime <= 25) {
			this_transform.localScale = max_scale * (lifetime / 25.0f);
		}

		if (lifetime <= 0) {
			Destroy(gameObject);		
		}
	}
	
	public void initialize(float proportion, float speed_, Vector3 direction){
		max_scale = max_scale * proportion;
		this_transform.localScale = max_scale;
		speed = speed_;
		fly_direction = direction;
		is_flying = false;
		// z is stretched to 1.5 × speed when that exceeds the scaled size. With 0.5 and 1 this
		// gives (0.5, 0.5, 1.5).
		if (max_scale.z < speed_ * 1.5f) {
			fly_scale = new Vector3 (proportion, proportion, speed_ * 1.5f);		
		}
		else{
			fly_scale = max_scale;
		}
	}
	
	void OnTriggerEnter(Collider other){
		Instantiate (magic, this_transform.position, this_transform.rotation);
		Instantiate (magic_attack_range, this_transform.position , this_transform.rotation);
		// The next Update drops lifetime from 1 to 0, so the shrink branch scales the object to
		// zero and the object is destroyed.
		lifetime = 1;
		ball_collider.isTrigger = false;
		is_flying = false;
	}
}
