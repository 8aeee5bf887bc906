/*
 * A Unity component, listed under the elbeRo/General menu, that holds a fixed list of Kindle Fire
 * model strings.
 */
using UnityEngine;

namespace elbeRo.Platform
{
	[AddComponentMenu( "elbeRo/General/Fix Kindle Fire Orientation" )]
	public class FixKindleFireOrientation : MonoBehaviour
	{
		static string[] kindleModels = new string[] { "Amazon KFTT", "Amazon KFJWI", "Amazon KFJWA", "Amazon KFAPWA", "Amazon KFAPWI", "Amazon KFTHWA", "Amazon KFTHWI", "Amazon KFSOWI" };
	}
}
