/*
 * Plays the level 1 boss fight end to end. Once the tornado skeleton's health is set to zero, the
 * dragon is expected to arrive above the hero, follow it, turn slowly and later fire a magic ball.
 * Worn down by rain and then given zero health, it should fall and lead through level 1 to level 2
 * and a win.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests {
	[Fact]
	public void DragonComesOnceCirclesFiresAndItsDeathWinsTheGame() {
		GameObject white = Host.Level1();
		Host.Get<skeleton_blood>("skeleton_tornado(Clone)").blood = 0;
		white.transform.position = new Vector3(25f, 0f, 0f);
		Host.Play("wait 1");
		GameObject dragon = GameObject.Find("dragon(Clone)");
		Assert.Equal(new Vector3(25f, 20f, 0f), dragon.transform.position);
		Assert.Null(GameObject.Find("skeleton_awake"));
		white.transform.position = Vector3.zero;
		Host.Play("wait 1");
		Assert.Equal(new Vector3(0f, 10f, 0f), dragon.transform.position);
		float angle = dragon.transform.eulerAngles.y;
		Host.Play("wait 10");
		// 35 degrees over 10 frames, or 3.5 a frame.
		Assert.Equal(angle + 35f, dragon.transform.eulerAngles.y, 2);
		Assert.Single(Engine.objects, go => go.name == "dragon(Clone)");

		Transform body = GameObject.Find("dragon(Clone)/dragon_body").transform;
		var fly = dragon.GetComponent<dragon_fly>();
		Host.Play("wait 55");
		bool glide = body.GetComponent<Animator>().GetBool("glide");
		// Speed and the body's offset from the dragon follow the animator's glide flag: 3 and 10.5
		// when gliding, 4 and 9.5 otherwise.
		Assert.Equal(glide ? 3f : 4f, fly.speed);
		Assert.Equal(glide ? 10.5f : 9.5f, body.localPosition.magnitude, 3);

		white_blood blood = white.GetComponent<white_blood>();
		while (!Engine.objects.Any(go => go.name == "magic_ball(Clone)"))
			Host.Play("wait 1");
		Assert.InRange(Time.frameCount, 500, 660);
		GameObject ball = Engine.objects.Single(go => go.name == "magic_ball(Clone)");
		Host.Play("wait 45");
		// The ball costs the hero 1000 of the easy level's 100000.
		Assert.Equal(99000, blood.blood);
		Assert.False(ball.GetComponent<SphereCollider>().isTrigger);
		Assert.True(ball.rigidbody.useGravity);

		var dragon_blood_ = body.GetComponent<dragon_blood>();
		Host.Play("press n\nwait 55");
		Assert.True(dragon_blood_.blood < 30000);
		Assert.Contains("/ 30000\"", Host.Screen);
		Host.Play("release n");
		dragon_blood_.blood = 0;
		Host.Play("wait 1");
		Assert.True(body.GetComponent<Animator>().GetBool("glide") && body.rigidbody.useGravity);
		// 28 frames after the fall it is still level 1, and the next frame moves to level 2.
		Host.Play("wait 28");
		Assert.Equal(1, Application.loadedLevel);
		Host.Play("wait 1");
		Assert.True(Game.win_the_game_.win);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("the end: the game was won", Host.output.ToString());
	}
}
