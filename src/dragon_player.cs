/*
 * While the dragon is alive, it makes a random choice every 150 frames, starting at frame 61. One
 * outcome flaps: it raises the orbit speed by 0.5 up to 7 and may move inward. The other glides:
 * it lowers the speed by 0.5 down to 1 and may move outward.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class dragon_player : MonoBehaviour {
	protected Animator animator_;
	public dragon_fly dragon_fly_;
	private Transform this_transform;

	/// <summary>
	/// The countdown is decremented before the test against below zero, so a value of 60 gives the
	/// first choice on the 61st frame.
	/// </summary>
	private int fly_cd = 60;
	private float distance = 10;
	private int move_in;
	private int move_out;
	public bool is_dead;

	// Use this for initialization
	void Start () {
		is_dead = false;
		animator_ = GetComponent<Animator> ();
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (is_dead) {
			return;
		}
		fly_cd --;
		if (fly_cd < 0) {
			if(Random.Range(0.0f, 1.0f) > 0.5f){
			animator_.SetBool("glide", false);
				if(dragon_fly_.speed < 7){
					dragon_fly_.speed += 0.5f;
				}
				// Each move lasts 5 frames of 0.1, which is 0.5 units of local x offset. The
				// limits keep the distance near 7 to 14; for example, 7.5 can move in to 7.0, but
				// 7.0 cannot move further in.
				if(distance > 7){
					move_in = 5;
				}
			}
			else{
				animator_.SetBool("glide", true);	
				if(dragon_fly_.speed > 1){
					dragon_fly_.speed -= 0.5f;
				}
				if(distance < 14){
					move_out = 5;
				}				
			}
			fly_cd = 150;
		}
		if(move_in > 0){
			move_in --;
			distance -= 0.1f;
			this_transform.localPosition = distance * Vector3.right;
		}
		if(move_out > 0){
			move_out --;
			distance += 0.1f;
			this_transform.localPosition = distance * Vector3.right;
		}		
	}
}
