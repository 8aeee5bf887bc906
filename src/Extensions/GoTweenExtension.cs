/*
 * Sets a tween's delay through the non-public setter of its delay property, using reflection.
 */
using System.Reflection;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class GoTweenExtension
    {
        private static MethodInfo delaySetter;

        public static void SetDelay(this GoTween tween, float delay)
        {
            // The setter is looked up once from the first tween's type and then cached. Negative
            // delays are ignored.
            if (delaySetter == null)
            {
                var delayProperty = tween.GetType().GetProperty("delay");
                delaySetter = delayProperty.GetSetMethod(true);
            }

            if (delay >= 0)
            {
                delaySetter.Invoke(tween, new object[] { delay });
            }
        }
    }
}
