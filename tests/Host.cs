using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game with its output captured, and plays script lines on it.</summary>
static class Host {
	public static StringWriter output;

	public static void Start() {
		output = new StringWriter();
		Engine.output = output;
		Game.Start();
	}

	public static void Play(string script) {
		Game.Play(new StringReader(script));
	}

	/// <summary>Clicks a GUI point in the next frame and runs that frame.</summary>
	public static void Click(int x, int y) {
		Play("click " + x + " " + y + "\nwait 1");
	}

	public static string Screen { get { return string.Join("\n", Engine.screen); } }

	/// <summary>From the main menu: start, skip the intro with a held mouse, reach level 1.</summary>
	public static void StartGame() {
		Click(511, 331);
		Play("press mouse0\nwait 4\nrelease mouse0\nwait 1");
	}

	/// <summary>Level 1 with the spawner stopped, its skeletons gone, and the tornado skeleton
	/// kept from firing.</summary>
	public static void Calm() {
		Get<Monster_controller>("Monster_controller").monster_max = 0;
		foreach (GameObject go in Engine.objects)
			if (go.name.StartsWith("skeleton_") && go.name.EndsWith(")") && go.name != "skeleton_tornado(Clone)")
				Object.Destroy(go);
		Get<skeleton_attack>("skeleton_tornado(Clone)").attack_clock = -1;
		Play("wait 1");
	}

	/// <summary>Level 1 from the menu, calm, with the hero at the origin.</summary>
	public static GameObject Level1() {
		Start();
		Play("wait 1");
		StartGame();
		Calm();
		return GameObject.FindWithTag("Player");
	}

	/// <summary>One skeleton from the spawner (of that kind, if given), set at that point and kept
	/// from firing.</summary>
	public static skeleton_blood Skeleton(Vector3 position, string kind = null) {
		var spawner = Get<Monster_controller>("Monster_controller");
		GameObject[] kinds = spawner.monster_;
		if (kind != null)
			spawner.monster_ = kinds.Where(k => k.name == "skeleton_" + kind).ToArray();
		spawner.monster_max = Monster_controller.monster_sum + 1;
		Play("wait 1");
		spawner.monster_max = 0;
		spawner.monster_ = kinds;
		GameObject skeleton = Engine.objects.Last(go => go.name.StartsWith("skeleton_") && go.name.EndsWith("(Clone)"));
		skeleton.transform.position = position;
		Play("wait 1");
		skeleton.GetComponent<skeleton_attack>().attack_clock = -1;
		return skeleton.GetComponent<skeleton_blood>();
	}

	/// <summary>The hero steps on the boss trigger and back; the dragon comes.</summary>
	public static dragon_blood Dragon() {
		Transform white = GameObject.FindWithTag("Player").transform;
		Vector3 was = white.position;
		white.position = GameObject.Find("skeleton_awake").transform.position;
		Play("wait 1");
		white.position = was;
		Play("wait 1");
		return Get<dragon_blood>("dragon(Clone)/dragon_body");
	}

	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}
}
