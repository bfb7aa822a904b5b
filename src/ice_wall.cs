using UnityEngine;

/// <summary>
/// Ice wall that rises out of the ground over its first 16 frames, then shrinks away over its last
/// 35.
/// </summary>
public class ice_wall : MonoBehaviour {
	private Transform this_transform;
	public int lifetime = 300;
	private int lifetime_grow;
	private int lifetime_end = 35;
	private Vector3 max_scale = new Vector3(3.09f, 5f, 0.2f);

	// Use this for initialization
	void Start () {
		lifetime_grow = lifetime - 16;
		this_transform = transform;
		this_transform.localScale = Vector3.zero;
		// Starts 5 units below so the 16 rise steps of 0.3125 bring it back exactly to its spawn
		// height.
		this_transform.position = this_transform.position - 5.0f * this_transform.up;
	}
	
	// Update is called once per frame
	void Update () {
		if (lifetime > lifetime_grow) {
			this_transform.position = this_transform.position + 0.3125f * this_transform.up;
			// Scale grows linearly during the rise; with lifetime 300 the first frame gives 1/16
			// of max_scale.
			this_transform.localScale = max_scale * (1.0f - ((lifetime - lifetime_grow - 1) / 16.0f));
		}
		if (lifetime < lifetime_end) {
			this_transform.localScale = max_scale * (lifetime / (float)lifetime_end);
		}
		lifetime --;
		if(lifetime <= 0){
			Destroy(gameObject);		
		}
	}
}
