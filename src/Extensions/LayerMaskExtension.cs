/*
 * Tests whether the mask's bit for a layer is set; for example, layer 3 checks bit value 8.
 */
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class LayerMaskExtension
    {
        public static bool ContainsLayer(this LayerMask mask, int layer)
        {
            return (mask.value & (1 << layer)) != 0;
        }
    }
}
