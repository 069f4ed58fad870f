using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global: one test at a time, each from a cleared engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest {
	readonly StringWriter log = new StringWriter();

	protected EngineTest() {
		Engine.Clear();
		MainMenuSceneScript.disableButtons = false;
		Console.SetOut(log);
	}

	/// <summary>
	/// What Debug.Log wrote since the test began.
	/// </summary>
	protected string Log { get { return log.ToString(); } }

	protected static int Count(string text, string part) {
		return text.Split('\n').Count(line => line.Contains(part));
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	}

	protected static Collider Collider(string name, string tag) {
		var o = new GameObject(name);
		o.tag = tag;
		return o.AddComponent<Collider>();
	}
}
