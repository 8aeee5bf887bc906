/*
 * Text component that takes its font from a shared ReferenceFont asset and reapplies it whenever
 * that asset raises onFontChanged. The subscription follows the component's lifecycle. It is added
 * in Awake and OnEnable, removed in OnDisable, and moved when the property is reassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI {
	[AddComponentMenu("elbeRo/UI/UGUI/UGUI: Advanced Text")]
	[ExecuteInEditMode]
	public class AdvancedText : Text {
		#region Serialized Fields
		[SerializeField, HideInInspector]
		private ReferenceFont referenceFont;

		#endregion

		#region Properties

		public ReferenceFont ReferenceFont {
			get {
				return referenceFont;
			}

			set {
				// Unsubscribes from the previous asset before switching, so that asset no longer
				// updates this text.
				if(referenceFont)
				{
					referenceFont.onFontChanged -= UpdateFont;
				}
				referenceFont = value;

				if(referenceFont)
				{
					referenceFont.onFontChanged += UpdateFont;
				}
				UpdateFont();
			}
		}

		#endregion

		#region Unity Methods
		protected override void Awake()
		{
			base.Awake();

			if(referenceFont)
			{
				// Removing before adding keeps a single subscription, since Awake and OnEnable can
				// both run.
				referenceFont.onFontChanged -= UpdateFont;
				referenceFont.onFontChanged += UpdateFont;
			}
			UpdateFont();
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			if(referenceFont)
			{
				referenceFont.onFontChanged -= UpdateFont;
				referenceFont.onFontChanged += UpdateFont;
			}
			UpdateFont();
		}

		protected override void OnDisable()
		{
			base.OnDisable();

			if(referenceFont)
			{
				referenceFont.onFontChanged -= UpdateFont;
			}
		}
		#endregion

		public void UpdateFont()
		{
			// With no reference font assigned, the current font is left unchanged.
			if(referenceFont)
			{
				this.font = referenceFont.Font;
			}
		}
		
	}
}
