/*
 * Asset holding a shared Font; assigning the Font property fires onFontChanged so listeners can
 * react.
 */
using UnityEngine;

namespace elbeRo.UI.UGUI
{
	public class ReferenceFont : ScriptableObject
	{
		public delegate void FontDelegate();

		public ReferenceFont.FontDelegate onFontChanged;
		
		[SerializeField]
		private Font font;

		public Font Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
				// Skipped when nobody subscribed.
				if (this.onFontChanged != null)
				{
					this.onFontChanged();
				}
			}
		}
	}
}
