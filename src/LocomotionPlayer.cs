using UnityEngine;
 
[RequireComponent (typeof(Animator))]
 
public class LocomotionPlayer : MonoBehaviour {
  
	protected Animator animator;
	private float speed;
	private float direction;

	private Locomotion locomotion;

	private void Start () 
	{
		// Grab the animator
		animator = GetComponent<Animator>();
		// Create a new locomotion
		locomotion = new Locomotion(animator);
	}
 
	private void Update () 
	{
	 	// Skips the frame when there is no Animator or no camera tagged MainCamera. Locomotion
	 	// receives speed scaled to 0..6 and direction in degrees, -180..180.
	 	if (animator && Camera.main)
	 	{
			// Send our joystick values to the values we set above
	 		JoystickToEvents.Do(transform, Camera.main.transform, ref speed, ref direction);

			// Feed our values into our locomotion to transition to walking/running animations
			locomotion.Do(speed * 6, direction * 180);
	 	}
	}  
}
