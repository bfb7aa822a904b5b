using System.IO;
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

	/// <summary>Level 1 with no skeletons: the spawner stops and the live ones go.</summary>
	public static void Calm() {
		Get<Monster_controller>("Monster_controller").monster_max = 0;
		foreach (GameObject go in Engine.objects)
			if (go.name.StartsWith("skeleton_") && go.name.EndsWith("(Clone)"))
				Object.Destroy(go);
		Play("wait 1");
	}

	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}
}
