/*
 * Empty component; all its behaviour comes from the WeakMonoBehaviourSingleton base.
 */
using elbeRo.Singleton;
using UnityEngine;


namespace elbeRo.UI.UGUI
{
    [AddComponentMenu("elbeRo/UI/UGUI/UGUI: Drag Drop Root")]
    public class DragDropRoot : WeakMonoBehaviourSingleton<DragDropRoot>
    {
    }
}
