using UnityEngine;

/// <summary>
/// Difficulty flag read by dragon_blood to pick the boss's health.
/// </summary>
public class is_hard : MonoBehaviour {
	public bool easy = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
