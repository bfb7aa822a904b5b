using UnityEngine;

public class JoystickToEvents : MonoBehaviour {


	/// <summary>
	/// This functions takes our joystick input and translates it into directional and speed values. 
	/// This will allow a character and camera to move independently as we want. 
	/// </summary>
	/// <param name="root">THe transform of our character</param>
	/// <param name="camera">The transform of our camera</param>
	/// <param name="speed">The character's speed</param>
	/// <param name="direction">The direction to turn to, as a signed fraction of 180 degrees</param>
	public static void Do (Transform root, Transform camera, ref float speed, ref float direction) {

		// Forward vector relative to the root
		Vector3 animatorForward = root.forward;

		// Horizontal axes, 0 by default
		var h = Input.GetAxis("Horizontal");

		// Vertical axis, 0 by default
		var v = Input.GetAxis("Vertical");
		
		// Find the direction that we want to turn in and return it as the direction value
		Vector3 inputVector = new Vector3(h, 0, v);

		// Dropping the camera's pitch keeps movement on the ground plane. Pushing the stick up
		// then moves away from the camera.
		var forward = camera.forward;
		forward.y = 0;
		var localSpaceRot = Quaternion.FromToRotation(Vector3.forward, forward);

		var movementVector = localSpaceRot * inputVector;
		
		Vector2 normalizedInput = new Vector2(h, v);
		
		// Set our speed value
		speed = Mathf.Clamp(normalizedInput.magnitude, 0, 1);

		// Tiny stick input yields no turn. Otherwise the cross product's y sign picks the side.
		// Direction spans -1..1, so a target 90 degrees to the right gives 0.5.
		if (speed > 0.01f) {
			Vector3 axis = Vector3.Cross(animatorForward, movementVector);
			direction = Vector3.Angle(animatorForward, movementVector) / 180.0f * (axis.y < 0 ? -1 : 1) ;
		} else {
			direction = 0.0f;
		}
	}
}
