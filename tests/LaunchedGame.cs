using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new launch for each test, run through the example's scenes, loop and commands: cleared saved
/// values, a seeded Random, and the scripts' static state as the engine starts it.
/// </summary>
public abstract class LaunchedGame {
	protected readonly StringWriter screen = new StringWriter();

	protected LaunchedGame() {
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		moveCar.isGameRunning = false;
		moveCar.isGameOver = false;
		moveCar.frameCount = 0;
		Engine.objects.Clear();
		Input.horizontal = 0;
		Input.acceleration = new Vector3(0, 0, 0);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Console.SetOut(screen);
		Console.SetError(TextWriter.Null);
	}

	protected static T Script<T>() where T : MonoBehaviour {
		return Engine.All().Select(g => g.GetComponent<T>()).FirstOrDefault(s => s != null);
	}

	protected static string[] Buttons() {
		return GUI.buttons.Select(b => b.Key).ToArray();
	}

	protected static int Tagged(string tag) {
		return Engine.objects.Count(g => g.tag == tag);
	}

	// Runs frame by frame through the example until the run ends, at most limit frames.
	protected static void RunUntilCrash(int limit) {
		for (int i = 0; i < limit && !moveCar.isGameOver; i++) {
			Program.Command("run 1");
		}
		Assert.True(moveCar.isGameOver, "no crash in " + limit + " frames");
	}
}
