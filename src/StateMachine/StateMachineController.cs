/*
 * Graph controller asset of a state machine with its table of parameters. The Set and Get pairs
 * reach a parameter by name or by id, the id being the parameter's Hash. Instantiate also clones
 * the parameters and points every parameter reference of the cloned actions and conditions at the
 * clones, so each runtime keeps its own values.
 */
using System;
using System.Collections.Generic;
using elbeRo.Graphs;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine
{
	public abstract class StateMachineController : GraphController, IStateMachineController
	{
		/// <summary>
		/// Owned by this controller: destroyed with it in OnDestroy and cloned one-to-one by
		/// Instantiate, where list positions line up between an asset and its clone.
		/// </summary>
		[SerializeField, HideInInspector]
		protected List<SerializedParameter> parameters;

		/// <summary>
		/// Private without SerializeField, so Unity does not save it; it only holds what Runtime
		/// was last set to.
		/// </summary>
		private IStateMachineRuntime runtime;

		/// <summary>
		/// Raised when a parameter's default value changes in edit mode.
		/// </summary>
		public static event Action<StateMachineController> Invalidated;

		public IStateMachine StateMachine
		{
			// The getter casts the root graph and gives null when that root is not a state
			// machine; the setter goes through Graph.
			get { return rootGraph as IStateMachine; }
			set { Graph = value; }
		}

		public IStateMachineRuntime Runtime
		{
			get { return runtime; }
			set { runtime = value; }
		}

		public int ParameterCount { get { return parameters.Count; } }

		protected override void OnEnable()
		{
			base.OnEnable();
			// Made here when missing, because the lookups below use parameters without a null
			// check.
			if (parameters == null)
			{
				parameters = new List<SerializedParameter>();
			}
		}

		protected override void OnDestroy()
		{
			// Parameter objects are destroyed with the controller that owns them.
			for (int i = parameters.Count; --i >= 0;)
			{
				Destroy(parameters[i]);
			}
			base.OnDestroy();
		}

		public static void OnInvalidateController(StateMachineController controller)
		{
			// Checked so that raising with no subscribers does nothing. Being static, the event
			// reaches every subscriber for every controller, and they tell controllers apart by
			// the argument.
			if (Invalidated != null)
			{
				Invalidated(controller);
			}
		}

		public override IGraphController Instantiate(HideFlags hideFlags = HideFlags.HideAndDontSave)
		{
			StateMachineController result = (StateMachineController)base.Instantiate(hideFlags);
			// Each parameter of this asset is cloned and stored at the same index of the clone's
			// list, so result.parameters must already be as long as parameters.
			for (int i = 0; i < parameters.Count; i++)
			{
				SerializedParameter parameter = Instantiate(parameters[i]);
				// Restores the original name instead of the "(Clone)" suffix Unity gives
				// instantiated objects.
				parameter.name = parameters[i].name;
				parameter.hideFlags = hideFlags;
				parameter.controller = result;
				result.parameters[i] = parameter;
			}

			// The cloned actions and conditions still point at this asset's parameters. Each
			// reference is looked up in the source list and redirected to the clone at the same
			// index, so a reference to parameters[2] becomes result.parameters[2]. References to
			// parameters outside this list (index -1) stay as they are, and when the root is not a
			// SerializedStateMachine nothing is redirected.
			List<AbstractParameter> references = new List<AbstractParameter>();
			SerializedStateMachine stateMachine = result.rootGraph as SerializedStateMachine;
			if (stateMachine)
			{
				stateMachine.CollectObjectsUsingParameters(references);
			}
			for (int i = 0; i < references.Count; i++)
			{
				int index = parameters.IndexOf(references[i].Parameter);
				if (index >= 0)
				{
					references[i].Parameter = result.parameters[index];
				}
			}
			return result;
		}

		public IStateMachineParameter GetParameter(string name)
		{
			// Linear scan by Name: the first match wins when names repeat, and null comes back
			// when none match.
			return parameters.Find(p => p.Name == name);
		}

		public IStateMachineParameter GetParameterAt(int index)
		{
			// No bounds check, so an index outside 0..ParameterCount-1 throws
			// ArgumentOutOfRangeException; ValidateParameterIndex tests the same range.
			return parameters[index];
		}

		public IStateMachineParameter GetSerializedParameter(int index)
		{
			// Returns the same element as GetParameterAt.
			return parameters[index];
		}

		public bool ValidateParameterIndex(int index)
		{
			return index >= 0 && index < parameters.Count;
		}

		public void InitializeParameters(ParameterRecord[] records)
		{
			// Records are matched to parameters by hash. A record with no matching parameter is
			// ignored, and a parameter with no record keeps its current value.
			for (int i = 0; i < records.Length; i++)
			{
				int index = FindParameter(records[i].hash);
				if (index >= 0)
				{
					parameters[index].InitializeFromRecord(records[i]);
				}
			}
		}

		public List<IStateMachineParameter> GetParameters(ParameterType type)
		{
			return FindParameters(p => p.Type == type);
		}

		public List<IStateMachineParameter> GetParameters()
		{
			// A new list on each call, so callers may change it without touching the controller's
			// own list.
			return new List<IStateMachineParameter>(parameters);
		}

		public List<IStateMachineParameter> FindParameters(Predicate<IStateMachineParameter> predicate)
		{
			// The lambda adapts the interface-typed Predicate to the list of SerializedParameter,
			// and the matches are copied into a new list.
			return new List<IStateMachineParameter>(parameters.FindAll(p => predicate(p)));
		}

		public bool HasParameter(string parameterName)
		{
			return FindParameter(parameterName) >= 0;
		}

		public bool HasParameter(int id)
		{
			return FindParameter(id) >= 0;
		}

		public int FindParameter(string parameterName)
		{
			// Gives -1 when absent; with repeated names only the first index is found, so later
			// duplicates are unreachable by name.
			return parameters.FindIndex(p => p.Name == parameterName);
		}

		public int FindParameter(int id)
		{
			// Compares the parameter's Hash, the id that the int overloads below take; gives -1
			// when absent.
			return parameters.FindIndex(p => p.Hash == id);
		}

		private SerializedParameter Parameter(string name)
		{
			int index = FindParameter(name);
			if (index < 0)
			{
				// Logged with this controller as context, so clicking the message in the editor
				// selects the asset; callers get null and fall back to defaults.
				Debug.LogWarning("Parameter '" + name + "' does not exist.", this);
				return null;
			}
			return parameters[index];
		}

		private SerializedParameter Parameter(int id)
		{
			int index = FindParameter(id);
			if (index < 0)
			{
				Debug.LogWarning("Parameter with id " + id + " does not exist.", this);
				return null;
			}
			return parameters[index];
		}

		/// <summary>
		/// Each typed pair resolves the parameter once through Parameter(name) or Parameter(id) and
		/// hands it to a static helper below, so a missing name or id logs one warning per call.
		/// </summary>
		public void SetBool(string name, bool value) { SetBool(Parameter(name), value); }
		public void SetBool(int id, bool value) { SetBool(Parameter(id), value); }
		public bool GetBool(string name) { return GetBool(Parameter(name)); }
		public bool GetBool(int id) { return GetBool(Parameter(id)); }

		public void SetFloat(string name, float value) { SetFloat(Parameter(name), value); }
		public void SetFloat(int id, float value) { SetFloat(Parameter(id), value); }
		public float GetFloat(string name) { return GetFloat(Parameter(name)); }
		public float GetFloat(int id) { return GetFloat(Parameter(id)); }

		public void SetInt(string name, int value) { SetInt(Parameter(name), value); }
		public void SetInt(int id, int value) { SetInt(Parameter(id), value); }
		public int GetInt(string name) { return GetInt(Parameter(name)); }
		public int GetInt(int id) { return GetInt(Parameter(id)); }

		/// <summary>
		/// A trigger is stored as BoolValue = true, the same field that SetBool writes.
		/// </summary>
		public void SetTrigger(string name) { SetBool(Parameter(name), true); }
		public void SetTrigger(int id) { SetBool(Parameter(id), true); }

		public void SetString(string name, string value) { SetString(Parameter(name), value); }
		public void SetString(int id, string value) { SetString(Parameter(id), value); }
		public string GetString(string name) { return GetString(Parameter(name)); }
		public string GetString(int id) { return GetString(Parameter(id)); }

		public void SetVector2(string name, Vector2 value) { SetVector2(Parameter(name), value); }
		public void SetVector2(int id, Vector2 value) { SetVector2(Parameter(id), value); }
		public Vector2 GetVector2(string name) { return GetVector2(Parameter(name)); }
		public Vector2 GetVector2(int id) { return GetVector2(Parameter(id)); }

		public void SetVector3(string name, Vector3 value) { SetVector3(Parameter(name), value); }
		public void SetVector3(int id, Vector3 value) { SetVector3(Parameter(id), value); }
		public Vector3 GetVector3(string name) { return GetVector3(Parameter(name)); }
		public Vector3 GetVector3(int id) { return GetVector3(Parameter(id)); }

		public void SetQuaternion(string name, Quaternion value) { SetQuaternion(Parameter(name), value); }
		public void SetQuaternion(int id, Quaternion value) { SetQuaternion(Parameter(id), value); }
		public Quaternion GetQuaternion(string name) { return GetQuaternion(Parameter(name)); }
		public Quaternion GetQuaternion(int id) { return GetQuaternion(Parameter(id)); }

		public void SetColor(string name, Color value) { SetColor(Parameter(name), value); }
		public void SetColor(int id, Color value) { SetColor(Parameter(id), value); }
		public Color GetColor(string name) { return GetColor(Parameter(name)); }
		public Color GetColor(int id) { return GetColor(Parameter(id)); }

		public void SetObject(string name, UnityEngine.Object value) { SetObject(Parameter(name), value); }
		public void SetObject(int id, UnityEngine.Object value) { SetObject(Parameter(id), value); }
		public UnityEngine.Object GetObject(string name) { return GetObject(Parameter(name)); }
		public UnityEngine.Object GetObject(int id) { return GetObject(Parameter(id)); }

		public void SetInstance(string name, object value) { SetInstance(Parameter(name), value); }
		public void SetInstance(int id, object value) { SetInstance(Parameter(id), value); }
		public object GetInstance(string name) { return GetInstance(Parameter(name)); }
		public object GetInstance(int id) { return GetInstance(Parameter(id)); }

		/// <summary>
		/// Missing or destroyed parameters fail Unity's bool check: setters then do nothing, and
		/// getters return a fixed fallback of false, 0, null, Vector2.zero, Vector3.zero,
		/// Quaternion.identity or Color.black.
		/// </summary>
		private static void SetBool(SerializedParameter p, bool value) { if (p) p.BoolValue = value; }
		private static bool GetBool(SerializedParameter p) { return p ? p.BoolValue : default(bool); }
		private static void SetFloat(SerializedParameter p, float value) { if (p) p.FloatValue = value; }
		private static float GetFloat(SerializedParameter p) { return p ? p.FloatValue : default(float); }
		private static void SetInt(SerializedParameter p, int value) { if (p) p.IntValue = value; }
		private static int GetInt(SerializedParameter p) { return p ? p.IntValue : default(int); }
		private static void SetString(SerializedParameter p, string value) { if (p) p.StringValue = value; }
		private static string GetString(SerializedParameter p) { return p ? p.StringValue : null; }
		private static void SetVector2(SerializedParameter p, Vector2 value) { if (p) p.Vector2Value = value; }
		private static Vector2 GetVector2(SerializedParameter p) { return p ? p.Vector2Value : Vector2.zero; }
		private static void SetVector3(SerializedParameter p, Vector3 value) { if (p) p.Vector3Value = value; }
		private static Vector3 GetVector3(SerializedParameter p) { return p ? p.Vector3Value : Vector3.zero; }
		private static void SetQuaternion(SerializedParameter p, Quaternion value) { if (p) p.QuaternionValue = value; }
		/// <summary>
		/// Identity rather than default(Quaternion), whose four zero components do not form a valid
		/// rotation.
		/// </summary>
		private static Quaternion GetQuaternion(SerializedParameter p) { return p ? p.QuaternionValue : Quaternion.identity; }
		private static void SetColor(SerializedParameter p, Color value) { if (p) p.ColorValue = value; }
		/// <summary>
		/// Color.black is (0, 0, 0, 1), so a missing color reads as opaque black, not the all-zero
		/// default.
		/// </summary>
		private static Color GetColor(SerializedParameter p) { return p ? p.ColorValue : Color.black; }
		private static void SetObject(SerializedParameter p, UnityEngine.Object value) { if (p) p.ObjectValue = value; }
		private static UnityEngine.Object GetObject(SerializedParameter p) { return p ? p.ObjectValue : null; }
		private static void SetInstance(SerializedParameter p, object value) { if (p) p.InstanceValue = value; }
		private static object GetInstance(SerializedParameter p) { return p ? p.InstanceValue : null; }
	}
}
