/*
 * Makes this object follow a character. Synch copies the character's per-clip animation state when
 * it is called, and LateUpdate copies the character's position plus offset and its rotation every
 * frame.
 */
using UnityEngine;

public class GhostOriginal : MonoBehaviour {
	public GameObject character;
	public Vector3 offset = Vector3.zero;
	
	/* Synchronizes all animation state from the character to the ghost. */
	public void Synch () {
		// A clip the ghost lacks is first added under the same name, so the lookup that follows
		// always gives a state to write into.
		foreach (AnimationState state in character.animation) {
			AnimationState ghostState = animation[state.name];
			if (ghostState == null) {
				animation.AddClip (state.clip, state.name);
				ghostState = animation[state.name];
			}
			// Wrap mode, enabled and speed are copied only when the enabled flags differ. Weight
			// and time are copied on every call.
			if (ghostState.enabled != state.enabled) {
				ghostState.wrapMode = state.wrapMode;
				ghostState.enabled = state.enabled;
				ghostState.speed = state.speed;
			}
			ghostState.weight = state.weight;
			ghostState.time = state.time;
		}
	}

	void LateUpdate () {
		transform.position = character.transform.position + offset;
		transform.rotation = character.transform.rotation;
	}
}
