using UnityEngine;

/// <summary>
/// Plain class, not a component: hands the hero's speed (0..6) and turn (degrees, -180..180) to the
/// Animator's float parameters Speed and Direction, which drive the walking clips.
/// </summary>
public class Locomotion {

	protected Animator animator_;

	public Locomotion(Animator animator) {
		animator_ = animator;
	}

	public void Do(float speed, float direction) {
		animator_.SetFloat("Speed", speed);
		animator_.SetFloat("Direction", direction);
	}
}
