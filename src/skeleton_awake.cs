using UnityEngine;

public class skeleton_awake : MonoBehaviour {

	public GameObject boss;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Touching this trigger spawns the boss 20 units above it; the trigger then removes itself so
	/// it fires once.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player")
		{
			Instantiate (boss, transform.position + Vector3.up * 20.0f, transform.rotation);
			Destroy (gameObject);		
		}
	}



}
