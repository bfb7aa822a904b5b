using UnityEngine;

/// <summary>
/// Enemy tornado visual that rises from 200 frames before its end, then is removed after 500
/// frames.
/// </summary>
public class tornado_ : MonoBehaviour {

	private Transform this_transform;
	public int last_time = 500;

	// Use this for initialization
	void Start () {
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		last_time -- ;
		if (last_time <= 200) {
			this_transform.Translate(Vector3.up * 0.12f);

		}
		if (last_time <= 0) {
			Destroy(gameObject);		
		}
	}
}
