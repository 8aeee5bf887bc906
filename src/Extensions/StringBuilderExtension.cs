/*
 * Empties a StringBuilder and shrinks its buffer.
 */
using UnityEngine;
using System.Text;

namespace elbeRo.Extensions
{
    public static class StringBuilderExtension
    {
        public static void Clear(this StringBuilder stringBuilder)
        {
            // Length must be zeroed first, because Capacity cannot be set below Length.
            stringBuilder.Length = 0;
            stringBuilder.Capacity = 1;
        }
    }
}
