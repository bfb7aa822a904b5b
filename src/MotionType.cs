/*
 * A serializable enum with two values, WalkCycle 0 and Grounded 1.
 */
using UnityEngine;

[System.Serializable]
public enum MotionType {
	WalkCycle = 0,
	Grounded = 1,
}
