/*
 * A Graphic that clears its mesh on every rebuild, so it renders nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elbeRo.UI.UGUI
{
    [AddComponentMenu("elbeRo/UI/UGUI/UGUI: InvisibleGraphics")]
    public class InvisibleGraphics : Graphic
    {

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
