/*
 * Event system whose drag threshold scales with screen density. It is set on Awake and again
 * whenever UpdatePixelDrag is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace elbeRo.Input
{
	[AddComponentMenu("elbeRo/Input/Advanced Event System")]
	public class AdvancedEventSystem : EventSystem
	{
		[SerializeField]
		int referenceDPI = 100;
		[SerializeField]
		[Tooltip("Distance in percentage while referenceDPI is 100")]
		float referencePixelDrag = 8;

		protected override void Awake()
		{
			base.Awake();
			UpdatePixelDrag();
		}

		public void UpdatePixelDrag()
		{
			// At 326 dpi this gives 326 / 100 * 8 = 26.08, rounded to 26 pixels; a reported dpi of
			// 0 gives a threshold of 0.
			pixelDragThreshold = Mathf.RoundToInt(Screen.dpi / referenceDPI * referencePixelDrag);
		}
	}
}
