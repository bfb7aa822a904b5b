using UnityEngine;

/// <summary>
/// Plain data holder, not a component. motionStates, relativeWeights and relativeWeightsBlended are
/// read per alias animation, and primaryMotionIndex indexes them.
/// </summary>
public class MotionGroupState {

	public AnimationState controller 		= null; 	// The single animation state that controls everything
	public float weight = 0.0f; 						// The final weight : we should always normalize our group
	
	// Below is a list of motions that each belong to a given motion group 
	public AnimationState[] motionStates; 				// Our list of alias animations
	public float[] relativeWeights;						// The weight of each alias animation
	public float[] relativeWeightsBlended;				// The final weights of each animation (normalized to the controller)
	public int primaryMotionIndex; 									// The primary motion. 
	
}
