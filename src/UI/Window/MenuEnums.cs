/*
 * Lifecycle states for a menu stack, plus the way a menu is taken out of view, either by
 * deactivating or by hiding it.
 */
namespace elbeRo.UI.Window
{
	public enum MenuState
	{
		/// <summary>
		/// Is not active and deactivated or hidden
		/// </summary>
		Deactivated,
		/// <summary>
		/// Will be deactivated or hidden after the next frame
		/// </summary>
		PendingDeactivation,
		/// <summary>
		/// Is currently at the top of the menu stack and currently active
		/// </summary>
		Active,
		/// <summary>
		/// Will be active next frame
		/// </summary>
		PendingActivation
	}

	public enum MenuDeactivationType
	{
		None,
		Deactivate,
		Hide
	}
}
