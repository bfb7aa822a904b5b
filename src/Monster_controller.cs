using UnityEngine;

/// <summary>
/// Skeleton spawner: keeps monster_max skeletons alive around the hero. monster_sum counts the live
/// ones; the death scripts and monster_destroy lower it so the spawner sees the free slot.
/// </summary>
public class Monster_controller : MonoBehaviour {

	public static int monster_sum;
	public int monster_max = 5;
	public GameObject[] monster_;
	private Transform white_transform;

	// Use this for initialization
	void Start () {
		monster_sum = 0;
		white_transform = GameObject.FindWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update () {
		// One skeleton a frame, 10 to 20 units from the hero, so it spawns inside monster_destroy's
		// 20-unit wake range.
		if (monster_sum < monster_max) {
			float angle = Random.Range (0f, Mathf.PI * 2);
			float distance = Random.Range (10f, 20f);
			Vector3 position = white_transform.position + distance * new Vector3 (Mathf.Cos (angle), 0f, Mathf.Sin (angle));
			Instantiate (monster_[Random.Range (0, monster_.Length)], position, Quaternion.identity);
			monster_sum ++;
		}
	}
}
