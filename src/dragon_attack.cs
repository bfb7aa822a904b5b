/*
 * While the dragon is alive, it turns to face the player every frame and counts down. At zero it
 * spawns magic_ball_ 2.5 units up and 2.5 units forward, then restarts the countdown at attack_cd.
 */
using UnityEngine;

public class dragon_attack : MonoBehaviour {

	private Transform white_transform;
	private Transform this_transform;

	public GameObject magic_ball_;
	private Object new_ball;

	public int attack_cd = 150;
	private int attack_clock;
	private dragon_player dragon_player_;
	

	
	// Use this for initialization
	void Start () {
		dragon_player_ = GetComponent<dragon_player> ();
		// Random.Range with ints excludes the maximum, so the first shot comes 501 to 648 frames
		// after Start.
		attack_clock = Random.Range (1, 149) + 500;
		white_transform = GameObject.FindWithTag ("Player").transform;
		this_transform = transform;
	}

	
	// Update is called once per frame
	void Update () {
		if (dragon_player_.is_dead) {
			return;		
		}
		attack_clock --;
		this_transform.LookAt (white_transform.position);
		if (attack_clock <= 0) {
			Instantiate(magic_ball_, this_transform.position + this_transform.up * 2.5f + this_transform.forward * 2.5f, this_transform.rotation);
			attack_clock = attack_cd;
		}
	}
}
