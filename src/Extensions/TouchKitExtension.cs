using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

namespace elbeRo.Extensions
{
    public static class TouchKitExtension
    {
        /// <summary>
        /// Checks to see if the gesture recognizer is in the list already.
        /// </summary>
        /// <returns><c>true</c>, if recognizer was containsed, <c>false</c> otherwise.</returns>
        /// <param name="recognizer">Recognizer.</param>
        public static bool ContainsRecognizer(this TouchKit touchKit, TKAbstractGestureRecognizer recognizer)
        {
            List<TKAbstractGestureRecognizer> recognizers = (List<TKAbstractGestureRecognizer>)touchKit.GetType().GetField("_gestureRecognizers", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(touchKit);
            return recognizers.Contains(recognizer);
        }
    }
}
