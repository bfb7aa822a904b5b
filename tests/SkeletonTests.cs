/*
 * Checks the skeleton spawner and skeleton behaviour on level 1. It covers how many skeletons the
 * spawner keeps and where, which ones start attacking, each kind's rock and the attack it bursts
 * into, the tornado skeleton's marked spot, the sliding health bar, death, and the rewards each
 * kind gives the hero. Flat measures distance on the ground plane, and Spawned lists the spawner's
 * skeletons without the tornado one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkeletonTests {
	static float Flat(Vector3 a, Vector3 b) {
		// Height is dropped, so (3,7,4) and (0,0,0) are 5 apart.
		return new Vector3(a.x - b.x, 0f, a.z - b.z).magnitude;
	}

	static GameObject[] Spawned() {
		// The implicit bool on the component skips objects without monster_destroy.
		return Engine.objects.Where(go => go.GetComponent<monster_destroy>() && go.name != "skeleton_tornado(Clone)").ToArray();
	}

	[Fact]
	public void SpawnerKeepsItsSkeletonsAroundTheHeroAndReplacesOnesLeftFar() {
		Host.Start();
		Host.Play("wait 1");
		Host.StartGame();
		Host.Play("wait 5");
		Vector3 white = GameObject.FindWithTag("Player").transform.position;
		Assert.Equal(5, Monster_controller.monster_sum);
		Assert.Equal(5, Spawned().Length);
		Assert.All(Spawned(), go => Assert.InRange(Flat(go.transform.position, white), 10f, 20f));
		Assert.All(Spawned(), go => Assert.True(go.GetComponent<skeleton_attack>().attack_clock >= 0));
		GameObject gone = Spawned()[0];
		// This puts the skeleton 40.5 units from the hero on the ground, since the 5 up does not
		// count, and the spawner is expected to drop it.
		gone.transform.position = white + new Vector3(0f, 5f, 40.5f);
		Host.Play("wait 1");
		Assert.False(gone);
		Assert.Equal(4, Monster_controller.monster_sum);
		Host.Play("wait 1");
		Assert.Equal(5, Spawned().Length);
	}

	[Fact]
	public void SkeletonWakesNearAndFiresARockThatBurstsIntoItsKindsAttack() {
		GameObject white = Host.Level1();
		white_blood blood = white.GetComponent<white_blood>();
		skeleton_blood far = Host.Skeleton(new Vector3(0f, 0f, 25f), "explosion");
		// At 25 units the skeleton stays asleep, and its clock is still -1 from Host.Skeleton.
		Assert.Equal(-1, far.GetComponent<skeleton_attack>().attack_clock);
		skeleton_blood ice = Host.Skeleton(new Vector3(0f, 0f, -10f), "ice");
		ice.GetComponent<skeleton_attack>().attack_clock = 1;
		Host.Play("wait 2");
		GameObject rock = Engine.objects.Single(go => go.name == "ice_rock(Clone)");
		// The rock appears 2.5 above the ice skeleton.
		Assert.Equal(new Vector3(0f, 2.5f, -10f), rock.transform.position);
		Host.Play("wait 20");
		Assert.True(rock.transform.localScale.x > 0.2f && rock.transform.position.z == -10f);
		Host.Play("wait 15");
		Assert.False(rock);
		GameObject area = Engine.objects.Single(go => go.name == "ice_area(Clone)");
		Assert.Contains(Engine.objects, go => go.name == "ice_magic(Clone)");
		Host.Play("wait 20");
		// Within 2 units the ice costs 100 a frame for its 17 frames and pushes along its forward.
		int hits = (100000 - blood.blood) / 100;
		// For example, 5 hits leave 99500 and push the hero 0.6 to 0.625 along z, away from the
		// skeleton at -10.
		Assert.InRange(hits, 1, 17);
		Assert.Equal(100000 - hits * 100, blood.blood);
		Assert.InRange(white.transform.position.z, hits * 0.12f, hits * 0.125f);
		Host.Play("wait 10");
		Assert.False(area);
	}

	[Fact]
	public void RainAndTornadoKindsHurtTheHeroNearThem() {
		GameObject white = Host.Level1();
		white_blood blood = white.GetComponent<white_blood>();
		var rock = Host.Skeleton(new Vector3(0f, 0f, 30f), "rain").GetComponent<skeleton_attack>().magic_ball_.GetComponent<monster_magic_rock>();
		// Two copies of the rain skeleton's attack area, 5.5 and 6.5 units from the hero.
		Object.Instantiate(rock.magic_attack_range, white.transform.position + new Vector3(5.5f, 0f, 0f), Quaternion.identity);
		Object.Instantiate(rock.magic_attack_range, white.transform.position + new Vector3(6.5f, 0f, 0f), Quaternion.identity);
		Host.Play("wait 100");
		// Between them, the areas take 810 in 100 frames, which is 81 hits of 10.
		Assert.Equal(100000 - 81 * 10, blood.blood);

		// The tornado skeleton marks the hero's spot 520 frames into the level, and 30 frames later
		// raises a tornado there.
		var tornado = Host.Get<monster_tornado_controller>("skeleton_tornado(Clone)");
		while (tornado.magic_point_light.range == 0f)
			Host.Play("wait 1");
		Assert.Equal(white.transform.position + 0.3f * Vector3.up, tornado.magic_point_light.transform.position);
		white.transform.position = new Vector3(2f, 0f, 0f);
		Host.Play("wait 30");
		Assert.Contains(Engine.objects, go => go.name == "monster_tornado(Clone)");
		int was = blood.blood;
		Vector3 from = white.transform.position;
		Host.Play("wait 1");
		// For example, with the hero 2 units from the tornado the loss is ceil(1000 / 7) = 143.
		Assert.Equal(was - Mathf.CeilToInt(1000f / (5f + Flat(tornado.tornado_position, from))), blood.blood);
		Assert.True(Flat(from, white.transform.position) > 0.05f);
	}

	[Fact]
	public void SkeletonHealthBarSlidesWhileHurtAndNoHealthIsDeath() {
		GameObject white = Host.Level1();
		skeleton_blood skeleton = Host.Skeleton(new Vector3(0f, 0f, 2.5f), "blood");
		Host.Play("press m\nwait 21\npress w\nwait 1\nrelease w\nrelease m");
		// The bar's label slides from the health before the hit down to the health now.
		Assert.Contains("\"" + (skeleton.blood + 29 * 120 / 30) + "/ 10000\"", Host.Screen);
		Host.Play("wait 60");
		Assert.Contains("\"" + skeleton.blood + "/ 10000\"", Host.Screen);
		Host.Play("wait 40");
		// 100 frames after the hit, the bar is gone.
		Assert.DoesNotContain("/ 10000\"", Host.Screen);
		skeleton.blood = 0;
		Host.Play("wait 1");
		Assert.True(skeleton.GetComponent<Animator>().GetBool("dead"));
		Assert.Equal(0f, skeleton.GetComponent<CharacterController>().height);
		Assert.True(skeleton.rigidbody.useGravity);
	}

	[Fact]
	public void EachKindsDeathFreesItsSlotAndGivesItsReward() {
		GameObject white = Host.Level1();
		var skeletons = new[] { "explosion", "blackhole", "rain", "ice", "blood" }
			.ToDictionary(kind => kind, kind => Host.Skeleton(new Vector3(0f, 0f, 5f), kind));
		white.GetComponent<ExplosionController>().level = 10;
		white.GetComponent<white_blood>().blood = 90000;
		int sum = Monster_controller.monster_sum;
		foreach (skeleton_blood skeleton in skeletons.Values)
			skeleton.blood = 0;
		Host.Get<skeleton_blood>("skeleton_tornado(Clone)").blood = 0;
		Host.Play("wait 30");
		// Dead skeletons stay for 30 frames, and the next frame frees all five slots.
		Assert.Equal(sum, Monster_controller.monster_sum);
		Host.Play("wait 1");
		Assert.All(skeletons.Values, skeleton => Assert.False(skeleton));
		Assert.Equal(sum - 5, Monster_controller.monster_sum);
		Assert.Equal(1, white.GetComponent<tornado_controller>().level);
		// Explosion, set to 10 beforehand, stays at 10 while the other skills go up.
		Assert.Equal(10, white.GetComponent<ExplosionController>().level);
		Assert.Equal((2, 3.3f), (white.GetComponent<blackhole_controller>().level, white.GetComponent<blackhole_controller>().black_hole_range));
		Assert.Equal(2, white.GetComponent<rain_controller>().level);
		Assert.Equal(2, white.GetComponent<icewall_controller>().level);
		white_blood blood = white.GetComponent<white_blood>();
		// Max health rises by 5000, and health by 8000, from 90000 to 98000.
		Assert.Equal((105000, 98000), (blood.max_blood, blood.blood));
	}
}
