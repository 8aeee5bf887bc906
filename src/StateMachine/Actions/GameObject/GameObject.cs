/*
 * State-machine actions that work on one target GameObject read from a serialized parameter:
 * adding and finding components, sending messages, destroying or spawning objects, and copying
 * position, rotation or world centre into result parameters. Most derive from
 * AbstractGameObjectAction, which supplies the target and a lookup of types by name, and do
 * nothing when the target is missing or destroyed. The work happens in OnStateEnter, and actions
 * with everyFrame repeat it in OnStateUpdated so the result follows the object while the state
 * stays active.
 */
using UnityEngine;
using elbeRo.Attributes;
using elbeRo.Extensions;
using System;
using System.Linq;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.GameObject
{
	/// <summary>
	/// Holds the target GameObject for its subclasses; the GameObject property is tested with
	/// Unity's boolean conversion, which is false both for null and for a destroyed object.
	/// </summary>
	public abstract class AbstractGameObjectAction : SerializedAction, IStateMachineAction
	{
		[SerializeField] GameObjectParameter gameObject;

		protected UnityEngine.GameObject GameObject => gameObject.Value;

		/// <summary>A type by its full name, in elbeRo, UnityEngine or any loaded assembly (the game's own).</summary>
		protected static Type FindType(string name)
		{
			// Tries three lookups in order and stops at the first hit: the calling and core
			// assemblies, then the UnityEngine assembly by qualified name, then every loaded
			// assembly in load order. Returns null when no assembly defines the name.
			return Type.GetType(name) ?? Type.GetType(name + ", UnityEngine")
				?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
		}
	}

	[AddComponentMenu("GameObject/GameObject: Add Component")]
	public sealed class AddComponent : AbstractGameObjectAction
	{
		[SerializeField, TypeSelection(typeof(Component))] string type;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		ObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				// The new component is stored in result; type must be a full type name that
				// FindType can resolve.
				result.Value = GameObject.AddComponent(FindType(type));
			}
		}
	}

	[AddComponentMenu("GameObject/Broadcast Message")]
	public sealed class BroadcastMessage : AbstractGameObjectAction
	{
		[SerializeField] StringParameter	message;
		[SerializeField] ParameterType		parameterType;
		[SerializeField] FloatParameter 	floatParameter;
		[SerializeField] IntParameter 		intParameter;
		[SerializeField] StringParameter 	stringParameter;
		[SerializeField] BoolParameter 		boolParameter;
		[SerializeField] ObjectParameter 	objectParameter;
		[SerializeField] ObjectParameter	gameObjectParameter;
		[SerializeField] InstanceParameter	 instanceParameter;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				// Only the parameter matching parameterType is sent and the others are ignored.
				// BroadcastMessage calls the named method on every script of the target and its
				// children, and DontRequireReceiver keeps it silent when none defines that method.
				switch (parameterType)
				{
				case ParameterType.Float:
					GameObject.BroadcastMessage(message, floatParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.Int:
					GameObject.BroadcastMessage(message, intParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.String:
					GameObject.BroadcastMessage(message, stringParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.Bool:
					GameObject.BroadcastMessage(message, boolParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.Object:
					GameObject.BroadcastMessage(message, objectParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.GameObject:
					GameObject.BroadcastMessage(message, gameObjectParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				case ParameterType.Instance:
					GameObject.BroadcastMessage(message, instanceParameter.Value, SendMessageOptions.DontRequireReceiver);
					break;
				}
			}
		}
	}

	[AddComponentMenu("GameObject/Destroy")]
	public sealed class Destroy : AbstractGameObjectAction
	{
		[SerializeField] BoolParameter usePool = false;
		[SerializeField] FloatParameter time = 0f;
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject) 
			{
                // With usePool the object goes back to the pool and time is ignored; otherwise it
                // is destroyed after time seconds, where 0 destroys it at the end of the current
                // frame.
                if (usePool.Value)
                {
					elbeRo.Pooling.GameObjectPool.ReturnToPool(GameObject);
				}
				else
				{
					UnityEngine.Object.Destroy(GameObject, time.Value);
				}
			}
		}
	}

	[AddComponentMenu("GameObject/Find Child With Name")]
	public sealed class FindChildWithName : AbstractGameObjectAction
	{
		[SerializeField] StringParameter childName;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		GameObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				// Child names are compared ignoring case under the current culture; result
				// receives whatever the extension returns.
				result.Value = GameObject.FindChildWithName(childName, StringComparison.CurrentCultureIgnoreCase);
			}
		}
	}

	[AddComponentMenu("GameObject/GameObject: Find Closest With Tag")]
	public sealed class FindClosestWithTag : AbstractGameObjectAction
	{
		[SerializeField, Tag] string tag;
		[SerializeField] bool everyFrame;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		GameObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				result.Value = this.GetClosestGameObjectWithTag(GameObject, tag);
			}
		}

		public override void OnStateUpdated ()
		{
			base.OnStateUpdated ();
			if (everyFrame && GameObject) {
                result.Value = this.GetClosestGameObjectWithTag(GameObject, tag);	
			}
		}

		/// <summary>
		/// Picks the tagged object nearest to source by squared distance, which ranks objects the
		/// same way as true distance without a square root: at distances 3 and 4 the squares 9 and
		/// 16 still pick the first. The strict comparison keeps the earlier object on a tie, and
		/// null is returned when no other object carries the tag.
		/// </summary>
		private UnityEngine.GameObject GetClosestGameObjectWithTag(UnityEngine.GameObject source, string tag)
		{
			UnityEngine.GameObject[] gos = UnityEngine.GameObject.FindGameObjectsWithTag(tag);
			UnityEngine.GameObject closest = null;
			float distance = Mathf.Infinity;
			UnityEngine.Vector3 position = source.transform.position;
			for (int i = 0; i < gos.Length; i++)
			{
				UnityEngine.GameObject go = gos[i];
				// Skips source itself, which would otherwise win at distance zero whenever it
				// carries the tag.
				if (go.transform != source.transform) 
				{
					UnityEngine.Vector3 diff = (go.transform.position - position);
					float curDistance = diff.sqrMagnitude;
					if (curDistance < distance) 
					{
						closest = go;
						distance = curDistance;
					}
				}
			}
			return closest;  
		}
	}

	[AddComponentMenu("GameObject/Find With Tag")]
	public sealed class FindWithTag : SerializedAction, IStateMachineAction
	{
		[SerializeField, Tag] string tag;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		GameObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			// Ignores any target and searches the whole scene; result is one active object with
			// the tag, or null if there is none.
			result.Value = UnityEngine.GameObject.FindWithTag(tag);
		}
	}

	[AddComponentMenu("GameObject/Get Component")]
	public sealed class GetComponent : AbstractGameObjectAction
	{
		[SerializeField, TypeSelection(typeof(Component))] string type;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		ObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				// Looks the component up by the type string directly, without FindType; result
				// becomes null when the target has no such component.
				result.Value = GameObject.GetComponent(type);
			}
		}
	}

	[AddComponentMenu("GameObject/Get Component In Children")]
	public sealed class GetComponentInChildren : AbstractGameObjectAction
	{
		[SerializeField, TypeSelection(typeof(Component))] string type;
		[SerializeField] bool includeInactive;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		ObjectParameter result;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				Type type = FindType(this.type);
				// When the name does not resolve, result keeps its previous value.
				if(type != null)
                {
					// Searches the target itself first, then its children depth first;
					// includeInactive also searches inactive children.
					result.Value = GameObject.GetComponentInChildren(type, includeInactive);
				}
			}
		}
	}

	[AddComponentMenu("GameObject/Get Position")]
	public sealed class GetPosition : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		Vector3Parameter result;
		[SerializeField] bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				result.Value = GameObject.transform.position;
			}
		}

		public override void OnStateUpdated ()
		{
			base.OnStateUpdated ();
			if (everyFrame && GameObject) {
                result.Value = GameObject.transform.position;	
			}
		}
	}

	[AddComponentMenu("GameObject/Get Rotation")]
	public sealed class GetRotation : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		QuaternionParameter result;
		[SerializeField] bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				result.Value = GameObject.transform.rotation;
			}
		}

		public override void OnStateUpdated ()
		{
			base.OnStateUpdated ();
			if (everyFrame && GameObject) {
                result.Value = GameObject.transform.rotation;	
			}
		}
	}

	[AddComponentMenu("GameObject/Get World Center")]
	public sealed class GetWorldCenter : AbstractGameObjectAction
	{
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		Vector3Parameter result;
		[SerializeField] bool everyFrame;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				result.Value = GameObject.GetWorldCenter();
			}
		}

		public override void OnStateUpdated ()
		{
			base.OnStateUpdated ();
			if (everyFrame && GameObject) {
                result.Value = GameObject.GetWorldCenter();	
			}
		}
	}

	[AddComponentMenu("GameObject/Instantiate")]
	public sealed class Instantiate : AbstractGameObjectAction
	{
		[SerializeField] GameObjectParameter 		parentObject;
		[SerializeField, Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
		GameObjectParameter 		result;
		[SerializeField] Vector3Parameter 			position = UnityEngine.Vector3.zero;
		[SerializeField] QuaternionParameter 		rotation = UnityEngine.Quaternion.identity;
		[SerializeField] Vector3Parameter 			localScale = UnityEngine.Vector3.one;
		[SerializeField] 
		BoolParameter				usePool = false;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (GameObject)
			{
				// A position that is neither a constant nor bound to a parameter counts as unset
				// and falls back to the parent's position, or to the origin when there is no
				// parent; e.g. an unset position under a parent at (1, 2, 3) spawns at (1, 2, 3).
				// Rotation falls back the same way, and an unset scale becomes one.
				UnityEngine.Vector3 atPosition = !position.IsConstant && !position.Parameter ? 
							(parentObject.Value ? parentObject.Value.transform.position : UnityEngine.Vector3.zero) : position.Value;

				UnityEngine.Quaternion atRotation = !rotation.IsConstant && !rotation.Parameter ? 
									(parentObject.Value ? parentObject.Value.transform.rotation : UnityEngine.Quaternion.identity) : rotation.Value;

				UnityEngine.Vector3 atScale = !localScale.IsConstant && !localScale.Parameter ? UnityEngine.Vector3.one : localScale.Value;

				if(usePool)
                {
					// The pool call receives the parent transform, world pose and scale together;
					// a missing parent is passed as null.
					result.Value = elbeRo.Pooling.GameObjectPool.Instantiate(GameObject, parentObject.Value ? parentObject.Value.transform : null, atPosition, atRotation, atScale);
				}
				else
				{
					// Spawns at the world pose first; assigning transform.parent afterwards keeps
					// that world position and rotation.
					result.Value = UnityEngine.Object.Instantiate(GameObject, atPosition, atRotation);
					if (result.Value) {
						result.Value.transform.parent = parentObject.Value ? parentObject.Value.transform : null;
						// Set after parenting, so the scale is relative to the new parent rather
						// than a world scale.
						result.Value.transform.localScale = atScale;
					}
				}
			}
		}
	}
}
