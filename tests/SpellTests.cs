/*
 * Casts each of the hero's five spells by holding its key and checks where it lands, whom it
 * hurts, by how much, and when it ends. Tornado works only after unlocking, explosion only once
 * charged, black hole hits once, rain hurts every frame in range, and ice wall rises on the chosen
 * side.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellTests {
	[Fact]
	public void TornadoUnlocksWithTheTornadoSkeletonThenHurtsAndSwirls() {
		GameObject white = Host.Level1();
		var tornado = white.GetComponent<tornado_controller>();
		Host.Play("press y\nwait 5\nrelease y\nwait 1");
		// Before the tornado skeleton dies, the spell is locked, so holding y does nothing.
		Assert.False(tornado.tornado_singing);
		Host.Get<skeleton_blood>("skeleton_tornado(Clone)").blood = 0;
		Host.Play("wait 31");
		Assert.Equal(1, tornado.level);

		Host.Play("press y\nwait 451");
		Light point = tornado.magic_point_light;
		Assert.Equal(2.5f, point.range);
		Host.Play("press d\nwait 5\nrelease d");
		Vector3 aim = point.transform.position - white.transform.position;
		// Holding d while charging moves the aim point more than 2 units from the hero on the
		// ground.
		Assert.True(new Vector3(aim.x, 0, aim.z).magnitude > 2f);
		// The skeleton stands 2 units beside the aim point and 0.3 below it.
		skeleton_blood skeleton = Host.Skeleton(point.transform.position + new Vector3(2f, -0.3f, 0f));
		dragon_blood dragon = Host.Dragon();
		dragon.transform.position = point.transform.position + 9f * Vector3.up;
		Vector3 stone = GameObject.Find("stone").transform.position = point.transform.position + new Vector3(0f, 0f, 3f);
		Vector3 before = skeleton.transform.position;
		Host.Play("release y\nwait 1");
		Assert.Contains(Engine.objects, go => go.name == "tornado(Clone)" && Vector3.Distance(go.transform.position, tornado.tornado_position) < 1e-4f);
		// At 2 units from the tornado the loss is ceil(1000 * 5 / 7) = 715, leaving 9285.
		Assert.Equal(10000 - Mathf.CeilToInt(1000f * 5f / 7f), skeleton.blood);
		Assert.True(Vector3.Distance(before, skeleton.transform.position) > 0.05f);
		Assert.InRange(dragon.blood, 29000, 29999);
		// The stone gets an upward force and moves.
		Assert.True(GameObject.Find("stone").rigidbody.force.y > 0f);
		Assert.NotEqual(stone, GameObject.Find("stone").transform.position);
		Host.Play("wait 501");
		Assert.False(tornado.tornado_attacking);
		Assert.DoesNotContain(Engine.objects, go => go.name == "tornado(Clone)");
	}

	[Fact]
	public void ExplosionBlastsOnlyWhenChargedWithDamageFallingOffWithDistance() {
		GameObject white = Host.Level1();
		Host.Play("press u\nwait 5\nrelease u\nwait 1");
		// Five frames of charge are not enough for a blast.
		Assert.DoesNotContain(Engine.objects, go => go.name.StartsWith("FxExplo"));
		skeleton_blood near = Host.Skeleton(new Vector3(0.5f, 0f, 0f)), far = Host.Skeleton(new Vector3(0f, 0f, 2f));
		Host.Play("press u\nwait 11\nrelease u\nwait 1");
		GameObject blast = Engine.objects.Single(go => go.name.StartsWith("FxExplo"));
		float factor = blast.GetComponent<Explosion>() ? 0.8f : blast.GetComponent<Explosion2>() ? 1f : 1.5f;
		Vector3 center = white.GetComponent<ExplosionController>().magic_plot_light.transform.position;
		foreach (skeleton_blood skeleton in new[] { near, far }) {
			float distance = Vector3.Distance(center, skeleton.transform.position);
			// For example, a factor of 0.8 at distance 1 costs ceil(5400 * 3 / 4) = 4050.
			Assert.Equal(10000 - Mathf.CeilToInt((6000f * factor + 600f) * 3f / (3f + distance)), skeleton.blood);
		}
		Light light = GameObject.Find(blast.name + "/ExploLight").light;
		Host.Play("wait 10");
		// Ten frames later the light's range is 10 - 1.3 = 8.7.
		Assert.Equal(10f - 10 * 6.5f * 0.02f, light.range, 3);
		Host.Play("wait 241");
		Assert.DoesNotContain(Engine.objects, go => go == blast);
	}

	[Fact]
	public void BlackHoleHurtsWhatEntersItOnceThenShrinks() {
		GameObject white = Host.Level1();
		skeleton_blood skeleton = Host.Skeleton(new Vector3(2f, 0f, 0f));
		skeleton.blood = 80000;
		Host.Play("press i\nwait 91\nrelease i\nwait 2");
		GameObject hole = GameObject.FindWithTag("black");
		Assert.Equal(3f, hole.GetComponent<SphereCollider>().radius);
		Assert.Equal(white.transform.position + 0.3f * Vector3.up, hole.transform.position);
		// One hit of 40000, 50000 or 75000 from the 80000 set above.
		Assert.Contains(skeleton.blood, new[] { 40000, 30000, 5000 });
		int after = skeleton.blood;
		Host.Play("wait 85");
		// No second hit comes while the hole stays.
		Assert.Equal(after, skeleton.blood);
		Host.Play("wait 5");
		Assert.Equal(0f, hole.GetComponent<SphereCollider>().radius);
	}

	[Fact]
	public void RainHurtsEverythingInRangeEachFrameWhileItLasts() {
		GameObject white = Host.Level1();
		skeleton_blood inside = Host.Skeleton(new Vector3(10f, 0f, 0f)), outside = Host.Skeleton(new Vector3(0f, 0f, 15f));
		dragon_blood dragon = Host.Dragon();
		Host.Play("press n\nwait 52");
		var rain = white.GetComponent<rain_controller>();
		Assert.True(rain.rain_attacking);
		int skeleton_was = inside.blood, dragon_was = dragon.blood;
		Host.Play("wait 10");
		// Rain costs 110 a frame for 10 frames to everything in range, skeleton and dragon alike.
		Assert.Equal(skeleton_was - 10 * 110, inside.blood);
		Assert.Equal(dragon_was - 10 * 110, dragon.blood);
		// 15 units away is out of range.
		Assert.Equal(10000, outside.blood);
		Host.Play("release n\nwait 20");
		// 20 frames after release, the particle cap is 31 * 20 = 620.
		Assert.Equal(31 * 20, rain.particle_rain.maxParticles);
		Host.Play("wait 40");
		Assert.False(rain.rain_attacking);
		int last = inside.blood;
		Host.Play("wait 5");
		// Once the rain has stopped, health holds.
		Assert.Equal(last, inside.blood);
	}

	[Fact]
	public void IceWallRisesOnTheChosenSideHurtsAndPushes() {
		GameObject white = Host.Level1();
		skeleton_blood skeleton = Host.Skeleton(new Vector3(0f, 0f, 2.5f));
		Host.Play("press m\nwait 21\npress w\nwait 1\nrelease w");
		GameObject wall = Engine.objects.Single(go => go.name == "ice_wall(Clone)");
		// Pressing w while charging puts the wall 1.7 ahead on +z, between the hero and the
		// skeleton.
		Assert.Equal(new Vector3(0f, 0f, 1.7f), white.GetComponent<icewall_controller>().icewall_position);
		Host.Play("release m\nwait 30");
		int hits = (10000 - skeleton.blood) / 120;
		Assert.True(hits > 5);
		Assert.Equal(10000 - hits * 120, skeleton.blood);
		// Each hit costs 120 and pushes 0.125 on z, so for example 8 hits leave 9040 at z 3.5.
		Assert.Equal(2.5f + hits * 0.125f, skeleton.transform.position.z, 3);
		Assert.Equal(new Vector3(3.09f, 5f, 0.2f), wall.transform.localScale);
		Assert.Equal(0f, wall.transform.position.y, 3);
		Host.Play("wait 260");
		// After 260 more frames the wall has begun to shrink, and 20 frames later it is gone.
		Assert.True(wall.transform.localScale.y < 5f);
		Host.Play("wait 20");
		Assert.DoesNotContain(Engine.objects, go => go == wall);
	}
}
