/*
 * Standalone input module that makes its last pointer event data public, for a pointer id (-1 the
 * mouse, else a touch's finger id), and is the Current one from the time it is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.Input
{
	[AddComponentMenu("elbeRo/Input/Advanced Input Module")]
	public class AdvancedInputModule : StandaloneInputModule
	{
		public static AdvancedInputModule Current { get; private set; }

		protected override void OnEnable()
		{
			base.OnEnable();
			Current = this;
		}

		/// <summary>
		/// The pointer's data as the module last processed it, or null for a pointer it has not seen.
		/// </summary>
		public PointerEventData GetLastPointerEventDataPublic(int id)
		{
			return GetLastPointerEventData(id);
		}
	}
}
