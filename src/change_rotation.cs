using UnityEngine;

/// <summary>
/// Tips the object 90 degrees about the x axis once at start.
/// </summary>
public class change_rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.rotation = Quaternion.AngleAxis (90.0f, Vector3.right);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
