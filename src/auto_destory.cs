using UnityEngine;

/// <summary>
/// Destroys its object after lifetime frames.
/// </summary>
public class auto_destory : MonoBehaviour {

	public int lifetime = 60;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		lifetime --;
		if (lifetime <= 0) {
			Destroy(gameObject);
		}
	}
}
