// The start: does the host's part. Builds a small scene and a GameObjectController asset in code,
// adds GameObjectRuntime to a GameObject, steps frames and prints each state entered and the
// parameter values.
using System;
using elbeRo.GameObjectStateMachine;
using elbeRo.GameObjectStateMachine.States;
using elbeRo.StateMachine.Actions.Parameter;
using elbeRo.StateMachine.Conditions.Parameter;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace Start
{
	public static class Program
	{
		public static void Main()
		{
			// Edit mode: the asset is built as the editor would save it.
			AssetBuilder asset = new AssetBuilder("Walker");
			SerializedParameter speed = asset.Parameter("speed", ParameterType.Float);
			SerializedParameter jump = asset.Parameter("jump", ParameterType.Trigger);
			SerializedParameter jumps = asset.Parameter("jumps", ParameterType.Int);

			State idle = asset.State("Idle");
			State walk = asset.State("Walk");
			State airborne = asset.State("Airborne");

			// Walk sets speed to 2 on entry; Airborne counts the jumps.
			SetFloat setSpeed = asset.Action<SetFloat>(walk);
			AssetBuilder.Set(setSpeed, "parameter", AssetBuilder.Ref<FloatParameter>(speed));
			AssetBuilder.Set(setSpeed, "value", (FloatParameter)2f);
			SetInt countJump = asset.Action<SetInt>(airborne);
			AssetBuilder.Set(countJump, "parameter", AssetBuilder.Ref<IntParameter>(jumps));
			AssetBuilder.Set(countJump, "value", (IntParameter)1);

			// Idle -> Walk when speed > 0.5; Walk -> Idle when speed < 0.5;
			// any state -> Airborne on the jump trigger; Airborne -> Idle when speed < 0.5.
			CompareFloat moving = asset.Condition<CompareFloat>(asset.Transition(idle, walk));
			AssetBuilder.Set(moving, "parameterA", AssetBuilder.Ref<FloatParameter>(speed));
			AssetBuilder.Set(moving, "parameterB", (FloatParameter)0.5f);
			AssetBuilder.Set(moving, "comparer", elbeRo.StateMachine.Comparer.Greater);
			foreach (State from in new[] { walk, airborne })
			{
				CompareFloat slow = asset.Condition<CompareFloat>(asset.Transition(from, idle));
				AssetBuilder.Set(slow, "parameterA", AssetBuilder.Ref<FloatParameter>(speed));
				AssetBuilder.Set(slow, "parameterB", (FloatParameter)0.5f);
				AssetBuilder.Set(slow, "comparer", elbeRo.StateMachine.Comparer.Less);
			}
			TriggerCondition onJump = asset.Condition<TriggerCondition>(asset.AnyState(asset.Root, airborne));
			AssetBuilder.Set(onJump, "parameter", AssetBuilder.Ref<TriggerParameter>(jump));

			// Play mode: the scene.
			PlayerLoop.Step();
			GameObject player = new GameObject("Player");
			player.SetActive(false);
			GameObjectRuntime runtime = player.AddComponent<GameObjectRuntime>();
			AssetBuilder.Set(runtime, "controller", asset.Controller);
			player.SetActive(true);
			runtime.Runtime.OnStateEnter += (r, from, to) =>
				Console.WriteLine("frame " + Time.frameCount + ": " + (from != null ? from.UniqueName : "-") + " -> " + to.UniqueName);
			Console.WriteLine("frame " + Time.frameCount + ": started in " + runtime.Runtime.State.UniqueName);

			for (int frame = 1; frame <= 12; frame++)
			{
				if (frame == 2) runtime.SetFloat("speed", 1f);
				if (frame == 5) runtime.SetTrigger("jump");
				if (frame == 8) runtime.SetFloat("speed", 0f);
				PlayerLoop.Step();
			}
			Console.WriteLine("state: " + runtime.Runtime.State.UniqueName + ", speed: " + runtime.GetFloat("speed")
				+ ", jumps: " + runtime.GetInt("jumps") + ", jump: " + runtime.GetBool("jump")
				+ ", Self: " + runtime.GetObject("Self").name);
		}
	}
}
