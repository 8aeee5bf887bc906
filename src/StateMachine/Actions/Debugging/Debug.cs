/*
 * State-machine actions that call UnityEngine.Debug on state entry: an assertion, a debugger
 * break, line and ray drawing, and formatted or plain logging. Each reads its serialized
 * parameters at call time. The draw and log actions repeat their call on every state update when
 * everyFrame is set, so parameters that change are read again each frame.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Debugging
{
	[AddComponentMenu("Debug/Debug: Assert")]
	public sealed class Assert : SerializedAction, IStateMachineAction
	{
		[SerializeField] BoolParameter condition;
		[SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Optional)] ObjectParameter context;
		[SerializeField] string message;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Logs message with the optional context only when condition is false; Unity strips
			// Debug.Assert calls from builds without UNITY_ASSERTIONS.
			Debug.Assert(condition.Value, message, context.Value);
		}
	}

	[AddComponentMenu("Debug/Debug: Beak")]
	public sealed class DebugBreak : SerializedAction, IStateMachineAction
	{
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			Debug.DebugBreak();
		}
	}

	[AddComponentMenu("Debug/Debug: DrawLine")]
	public sealed class DrawLine : SerializedAction, IStateMachineAction
	{
		[SerializeField] Vector3Parameter	start;
		[SerializeField] Vector3Parameter	end;
		[SerializeField] ColorParameter		color;
		[SerializeField] float				duration;
		[SerializeField] bool				depthTest;
		[SerializeField] bool				everyFrame;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// A duration of 0 draws the line for a single frame, so short durations need
			// everyFrame to stay visible.
			Debug.DrawLine(start, end, color, duration, depthTest);
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
			{
				Debug.DrawLine(start, end, color, duration, depthTest);
			}
		}
	}

	[AddComponentMenu("Debug/Debug: DrawRay")]
	public sealed class DrawRay : SerializedAction, IStateMachineAction
	{
		[SerializeField] Vector3Parameter	start;
		[SerializeField] Vector3Parameter	direction;
		[SerializeField] ColorParameter		color;
		[SerializeField] float				duration;
		[SerializeField] bool				depthTest;
		[SerializeField] bool				everyFrame;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Unlike DrawLine, the end point is start plus direction, so the ray is as long as the
			// direction vector; e.g. start (0,0,0) and direction (0,2,0) end at (0,2,0).
			Debug.DrawRay(start, direction, color, duration, depthTest);
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
			{
				Debug.DrawRay(start, direction, color, duration, depthTest);
			}
		}
	}

	[AddComponentMenu("Debug/Debug: Log")]
	public sealed class Log : SerializedAction, IStateMachineAction
	{
		[SerializeField] LogType									logType;
		[SerializeField] string										message;
		[SerializeField] elbeRo.StateMachine.Parameters.AbstractParameter[]	objects;
		[SerializeField, Parameter(Optional = ParameterAttribute.OptionalType.Optional)] ObjectParameter	context;
		[SerializeField] bool										everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			LogMessage();
		}

		public override void OnStateUpdated()
		{
			base.OnStateUpdated();
			if(everyFrame)
			{
				LogMessage();
			}
		}

		private void LogMessage()
		{
			// Only Error, Warning and Log are handled, so any other LogType, such as Assert or
			// Exception, logs nothing. When objects is not empty, message is a format string whose
			// {0}, {1} placeholders are filled from objects in order.
			switch(logType)
			{
				case LogType.Error:
					if(objects.Length > 0)
					{
						Debug.LogErrorFormat(context, message, objects);
					}
					else
					{
						Debug.LogError(message, context.Value);
					}
					break;
				case LogType.Warning:
					if(objects.Length > 0)
					{
						Debug.LogWarningFormat(context, message, objects);
					}
					else
					{
						Debug.LogWarning(message, context.Value);
					}
					break;
				case LogType.Log:
					if(objects.Length > 0)
					{
						Debug.LogFormat(context, message, objects);
					}
					else
					{
						Debug.Log(message, context.Value);
					}
					break;
			}
		}
	}
}
