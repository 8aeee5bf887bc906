// Part of the plain stand-in for Unity's engine API: the OnTransformParentChanged message.
namespace UnityEngine
{
    public partial class Transform
    {
        // Sent to the behaviours of the re-parented object and of every object below it.
        static void SendParentChanged(Transform t)
        {
            foreach (Component c in t.m_GameObject.m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed) Messages.Send(c, "OnTransformParentChanged");
            }
            foreach (Transform child in t.m_Children.ToArray()) SendParentChanged(child);
        }
    }
}
