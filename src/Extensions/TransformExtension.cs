using UnityEngine;

namespace elbeRo.Extensions
{
    public static class TransformExtension
    {
        // Performs depth first search of sub hierarchies.
        // Returns null if child is not found.
        public static Transform FindDeepChild(this Transform transform, string name)
        {
            Transform resultTrans = transform.Find(name);
            if (resultTrans == null)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    resultTrans = FindDeepChild(transform.GetChild(i), name);
                    if (resultTrans != null)
                        return resultTrans;
                }
            }
            return resultTrans;
        }
    }
}
