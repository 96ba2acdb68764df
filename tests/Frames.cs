using UnityEngine;
using Xunit;

// The stand-in's engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh launch: the engine's state and the scripts' static flags reset.
/// </summary>
public abstract class Frames {
	protected Frames () {
		Engine.Reset ();
		MainUiControl.IsClick = false;
		CameraScript.Came = false;
	}

	protected static void Frame (int count = 1, float seconds = 0.25f) {
		for (int i = 0; i < count; i++) {
			Engine.Frame (seconds);
		}
	}

	protected static void Enter (Component trigger, Collider other) {
		trigger.gameObject.SendMessage ("OnTriggerEnter", other);
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True (Vector3.Distance (expected, actual) < 0.01f, $"expected {expected}, got {actual}");
	}
}
