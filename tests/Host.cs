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

	public static T Get<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}
}
