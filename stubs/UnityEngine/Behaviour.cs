// Part of the plain stand-in for Unity's engine API: Behaviour (a component that can be enabled and disabled).
namespace UnityEngine
{
    public partial class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || ReferenceEquals(m_GameObject, null) || !m_GameObject.m_ActiveCached) return;
                if (value) EngineActivate();
                else EngineDeactivate(false);
            }
        }

        public bool isActiveAndEnabled => !m_Destroyed && m_Enabled && !ReferenceEquals(m_GameObject, null) && m_GameObject.m_ActiveCached;

        internal override bool LifecycleEnabled => m_Enabled;
    }
}
