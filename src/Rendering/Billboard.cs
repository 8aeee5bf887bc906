/*
 * Each LateUpdate turns the object toward a target, the main camera when alwaysUseMain is set or
 * no target is assigned, optionally facing away and locking one world coordinate, with the up
 * direction picked by the Axis setting.
 */
using UnityEngine;
using elbeRo.General;

namespace elbeRo.Rendering {
	[AddComponentMenu("elbeRo/Rendering/Billboard"), ExecuteInEditMode()]
	public class Billboard : CachedMonoBehaviour {
		/// <summary>
		/// Indexed by the Axis value, so its order must match Up through Back (0 to 5).
		/// </summary>
		private static Vector3[] axisVectors = new Vector3[] { Vector3.up, Vector3.down, Vector3.left, Vector3.right, Vector3.forward, Vector3.back };

		public Transform target;
		public bool flipForward = false;
		public Axis axis;
		public Constrain constrain = Constrain.None;
		public bool alwaysUseMain = true;
		public bool applyTargetUp = true;

		protected override void OnEnable() {
			base.OnEnable();
		}

		protected virtual void OnDisable() {
		}

		private void LateUpdate() {
			if (alwaysUseMain || !target) target = Camera.main ? Camera.main.transform : null;
			if (target) {
				// Flipping mirrors the target through this object: self at x 0 and target at x 5
				// gives a look point at x -5.
				var pos = flipForward ? cachedTransform.position + (cachedTransform.position - target.position) : target.position;

				switch (constrain) {
				case Constrain.X: pos.x = cachedTransform.position.x; break;
				case Constrain.Y: pos.y = cachedTransform.position.y; break;
				case Constrain.Z: pos.z = cachedTransform.position.z; break;
				}
				cachedTransform.LookAt(pos, (applyTargetUp ? target.rotation : Quaternion.identity) * axisVectors[(int)axis]);
			}
		}

		public enum Axis {
			Up = 0,
			Down = 1,
			Left = 2,
			Right = 3,
			Forward = 4,
			Back = 5
		}

		public enum Constrain {
			None = 0,
			X = 1,
			Y = 2,
			Z = 3
		}
	}
}
