using UnityEngine;

/// <summary>
/// Set to true by dragon_blood once the boss has been dead for its delay.
/// </summary>
public class win_the_game : MonoBehaviour {
	public bool win;
	// Use this for initialization
	void Start () {
		win = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
