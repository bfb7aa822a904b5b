/*
 * Drives the hero through the host's script commands and checks what its scripts expose: animator
 * parameters for walking and actions, skill slots and sounds on the GUI, and health. Health falls
 * by the tag of what hits it, slides on the bar, and at zero leads to the end scene.
 */
using UnityEngine;
using Xunit;

public class HeroTests {
	/// <summary>
	/// Level1 sets these for the test that calls it, and Hit reads white, so Level1 must run first.
	/// </summary>
	static GameObject white;
	static Animator animator;

	static void Level1() {
		white = Host.Level1();
		animator = white.GetComponent<Animator>();
	}

	/// <summary>A skeleton's attack area with that tag, placed on the hero.</summary>
	static void Hit(string tag) {
		var area = new GameObject("area") { tag = tag };
		area.transform.position = white.transform.position;
		var sphere = area.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		// One frame lets the hero touch the trigger before it is destroyed.
		Host.Play("wait 1");
		Object.Destroy(area);
	}

	[Fact]
	public void WalksRelativeToTheCamera() {
		Level1();
		// The camera looks along +x, so w asks for a quarter turn to the right of the hero's +z.
		Host.Play("press w\nwait 1");
		Assert.Equal(6f, animator.GetFloat("Speed"));
		Assert.Equal(90f, animator.GetFloat("Direction"), 2);
		Host.Play("wait 80");
		Assert.True(white.transform.forward.x > 0.95f);
		Assert.True(white.transform.position.x > 5f);
		// The hero now faces +x, so d asks again for a quarter turn to the right, and it ends up
		// facing -z.
		Host.Play("release w\npress d\nwait 1");
		Assert.Equal(90f, animator.GetFloat("Direction"), 1);
		Host.Play("wait 80\nrelease d\nwait 1");
		Assert.True(white.transform.forward.z < -0.95f);
		Assert.Equal(0f, animator.GetFloat("Speed"));
	}

	[Fact]
	public void ActionsArePulsesAHitCancelsCastingAndNoHealthIsDeath() {
		Level1();
		Host.Play("press j\nwait 1");
		Assert.True(animator.GetBool("fly_back"));
		// A second press two frames after the first does not set fly_back again, while one 60
		// frames later does.
		Host.Play("release j\nwait 1\npress j\nwait 1");
		Assert.False(animator.GetBool("fly_back"));
		Host.Play("release j\nwait 60\npress j\nwait 1\nrelease j");
		Assert.True(animator.GetBool("fly_back"));
		Host.Play("press k\npress l\nwait 1");
		Assert.True(animator.GetBool("big_jump") && animator.GetBool("jump"));
		// Held for a second frame, k and l clear both flags, so each press fires them once.
		Host.Play("wait 1\nrelease k\nrelease l");
		Assert.False(animator.GetBool("big_jump") || animator.GetBool("jump"));

		Host.Play("press u\nwait 12");
		Assert.True(animator.GetBool("magic_singing"));
		Assert.Equal(3f, white.GetComponent<ExplosionController>().magic_plot_light.range);
		// A hit while charging cancels the cast and dims the aim light, so releasing u makes no
		// blast.
		Hit("monster_attack");
		Assert.False(animator.GetBool("magic_singing") || white.GetComponent<ExplosionController>().explosion_singing);
		Assert.Equal(0f, white.GetComponent<ExplosionController>().magic_plot_light.range);
		Host.Play("release u\nwait 1");
		Assert.DoesNotContain(Engine.objects, go => go.name.StartsWith("FxExplo"));

		white.GetComponent<white_blood>().blood = 0;
		Host.Play("wait 1");
		Assert.True(animator.GetBool("dead"));
		Assert.True(white.rigidbody.useGravity);
	}

	[Fact]
	public void SkillSlotsShowUnlockedSkillsAndPlayTheirSounds() {
		Level1();
		// Cleared so the sound check below sees only this test's output.
		Host.output.GetStringBuilder().Clear();
		Host.Play("press u\npress y\nwait 1");
		// The first slot stays empty while tornado is locked, and the explosion and black hole
		// slots show their icons.
		Assert.Contains("Box 71,646,36,36 \"\"\n", Host.Screen + "\n");
		Assert.DoesNotContain("skill_tornado", Host.Screen);
		Assert.Contains("Box 121,646,36,36 \"\" skillbox\nDrawTexture 123,648,32,32 \"skill_explosion\"\nLabel 123,648,32,32 \"1\" skill_number", Host.Screen);
		Assert.Contains("Box 171,646,36,36 \"\"\nDrawTexture 173,648,32,32 \"skill_blackhole\"", Host.Screen);
		Host.Play("wait 3\nrelease u\nrelease y\nwait 1\npress l\nwait 1\nrelease l\nwait 48");
		Assert.Equal("audio xuli play\naudio xuli stop\naudio kanzhao play\n", Host.output.ToString().Replace("\r", ""));
		Host.Play("wait 1");
		Assert.EndsWith("audio hey play\n", Host.output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void HealthFallsByTagSlidesOnTheBarAndRunsOutToTheEndScene() {
		Level1();
		white_blood blood = white.GetComponent<white_blood>();
		Hit("monster_attack");
		Assert.Equal(99000, blood.blood);
		Assert.Contains("\"100000/ 100000\"", Host.Screen);
		Host.Play("wait 15");
		// Fifteen frames after a 1000 loss, the label shows half of it gone.
		Assert.Contains("\"99500/ 100000\"", Host.Screen);
		Host.Play("wait 45");
		Hit("monster_explosion");
		Hit("monster_black");
		Hit("Untagged");
		Assert.Equal(95000, blood.blood);
		blood.is_hurt = -60;
		Host.Play("wait 1");
		Assert.Contains("\"93500/ 100000\"", Host.Screen);

		// Below y -100 the hero is put back at y 100 over the same spot and loses 1000.
		white.transform.position = new Vector3(1f, -101f, 2f);
		Host.Play("wait 1");
		Assert.Equal(new Vector3(1f, 100f, 2f), white.transform.position);
		Assert.Equal(94000, blood.blood);

		blood.blood = 0;
		Host.Play("wait 89");
		Assert.Equal(1, Application.loadedLevel);
		Host.Play("wait 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("the end: the game was lost", Host.output.ToString());
	}
}
