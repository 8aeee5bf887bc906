// Shared base of the tests: a fresh engine stand-in in edit mode for each test, and the host's
// part of putting a GameObjectRuntime into the scene.
using elbeRo.GameObjectStateMachine;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elbeRo.Tests
{
	public abstract class EngineTest
	{
		protected EngineTest()
		{
			PlayerLoop.Reset();
		}

		/// <summary>Adds a runtime for the controller to a new GameObject, then enters play mode and activates it.</summary>
		protected static GameObjectRuntime Spawn(GameObjectController controller, bool playOnAwake = true, System.Action<GameObjectRuntime> edit = null)
		{
			GameObject gameObject = new GameObject("Runner");
			gameObject.SetActive(false);
			GameObjectRuntime runtime = gameObject.AddComponent<GameObjectRuntime>();
			AssetBuilder.Set(runtime, "controller", controller);
			AssetBuilder.Set(runtime, "playOnAwake", playOnAwake);
			if (edit != null) edit(runtime);
			if (!Application.isPlaying) PlayerLoop.Step();
			gameObject.SetActive(true);
			return runtime;
		}
	}
}
