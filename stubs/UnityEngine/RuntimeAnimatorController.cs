// Part of the plain stand-in for Unity's engine API: RuntimeAnimatorController, with the editor-made graph as the serializer fills it in:
// one entry per state, each with its layer, clip and StateMachineBehaviours (the first state of a layer is its default).
using System;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        [Serializable]
        public class State
        {
            // The full path, e.g. "Base Layer.Run"; Play and CrossFade also take the part after the last dot.
            public string name;
            public int layer;
            public AnimationClip clip;
            public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
        }

        [SerializeField] internal State[] m_States = new State[0];
    }
}
