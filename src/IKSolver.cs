/*
 * Base for solvers that pose a bone chain toward a target.
 */
using UnityEngine;

public abstract class IKSolver {
	//収束値
	public float positionAccuracy = 0.001f; 			
	
	public abstract void Solve (Transform[] bones, Vector3 target);
}
