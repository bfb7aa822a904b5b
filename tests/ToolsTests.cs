/*
 * Tests drive a simulated engine: each test resets `Engine`, builds `GameObject`s by hand,
 * advances time with `Engine.Frame`, then checks the resulting transforms, animation states or
 * captured log text.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ToolsTests {
	/// <summary>
	/// Builds three bones, each one unit above its parent, so the chain can reach 2 units from
	/// `bones[0]`; the 60° turn of bone 1 about z starts the tip bent at about (-0.866, 1.5, 0).
	/// </summary>
	static Transform[] Chain() {
		Engine.Reset();
		Transform[] bones = new Transform[3];
		for (int i = 0; i < 3; i++) {
			bones[i] = new GameObject("bone" + i).transform;
			if (i > 0) {
				bones[i].parent = bones[i - 1];
				bones[i].localPosition = Vector3.up;
			}
		}
		bones[1].localRotation = Quaternion.AngleAxis(60f, new Vector3(0, 0, 1));
		return bones;
	}

	[Fact]
	public void IKSimpleBringsTheTipToAReachableTargetAndPointsAtAnUnreachableOne() {
		Transform[] bones = Chain();
		var solver = new IKSimple();
		// |target| = sqrt(0.64+1.44+0.09) ≈ 1.47, inside the 2-unit reach.
		Vector3 target = new Vector3(0.8f, 1.2f, 0.3f);
		solver.Solve(bones, target);
		Assert.True(Vector3.Distance(bones[2].position, target) <= solver.positionAccuracy + 1e-4f);

		// A fresh chain makes the second solve start from the bent pose, not the first result.
		bones = Chain();
		// |target| = sqrt(42) ≈ 6.48, beyond reach, so the chain should straighten toward it with
		// length near 2.
		target = new Vector3(4f, 5f, -1f);
		solver.Solve(bones, target);
		Assert.True(Vector3.Angle(bones[2].position - bones[0].position, target - bones[0].position) < 0.1f);
		Assert.InRange((bones[2].position - bones[0].position).magnitude, 1.9f, 2.0001f);
	}

	[Fact]
	public void GhostFollowsItsCharacterAndSynchCopiesTheAnimationStates() {
		Engine.Reset();
		var character = new GameObject("character");
		var clips = character.AddComponent<Animation>();
		clips.AddClip(new AnimationClip { name = "walk" }, "walk");
		clips.AddClip(new AnimationClip { name = "idle" }, "idle");
		AnimationState walk = clips["walk"], idle = clips["idle"];
		walk.enabled = true; walk.weight = 0.7f; walk.time = 1.2f; walk.speed = 2f; walk.wrapMode = WrapMode.Loop;
		idle.weight = 0.3f; idle.time = 0.5f; idle.speed = 3f;
		character.transform.position = new Vector3(1, 2, 3);
		character.transform.rotation = Quaternion.AngleAxis(30f, Vector3.up);

		var ghost = new GameObject("ghost");
		// The ghost starts with only `idle`; its `walk` state exists afterwards only through
		// `Synch`.
		ghost.AddComponent<Animation>().AddClip(new AnimationClip { name = "idle" }, "idle");
		var original = ghost.AddComponent<GhostOriginal>();
		original.character = character;
		original.offset = new Vector3(0, 0, 1);
		Engine.Frame();
		// Expected (1,2,4) is the character position plus the offset unrotated, despite the 30°
		// yaw.
		Assert.Equal(new Vector3(1, 2, 4), ghost.transform.position);
		Assert.True(Vector3.Angle(character.transform.forward, ghost.transform.forward) < 0.01f);

		original.Synch();
		AnimationState ghost_walk = ghost.animation["walk"], ghost_idle = ghost.animation["idle"];
		Assert.Same(walk.clip, ghost_walk.clip);
		Assert.True(ghost_walk.enabled);
		Assert.Equal((WrapMode.Loop, 2f, 0.7f, 1.2f), (ghost_walk.wrapMode, ghost_walk.speed, ghost_walk.weight, ghost_walk.time));
		// idle was disabled on both, so only its weight and time follow.
		Assert.Equal((1f, 0.3f, 0.5f), (ghost_idle.speed, ghost_idle.weight, ghost_idle.time));
	}

	[Fact]
	public void WWWTestLogsAtStart() {
		Engine.Reset();
		var output = new StringWriter();
		Engine.output = output;
		new GameObject("www").AddComponent<WWWTest>();
		Engine.Frame();
		// Removing `\r` keeps the comparison independent of platform line endings.
		Assert.Equal("log jll\nlog jll\n", output.ToString().Replace("\r", ""));
		Engine.Frame();
		Assert.Equal("log jll\nlog jll\nlog \n", output.ToString().Replace("\r", ""));
	}
}
