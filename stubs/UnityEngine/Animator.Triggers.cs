// Part of the plain stand-in for Unity's engine API: Animator triggers, set and read back (the smallest version; issue 7 owns Animator).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator
    {
        readonly HashSet<int> m_Triggers = new HashSet<int>();

        public void SetTrigger(int id) => m_Triggers.Add(id);

        public bool GetBool(int id) => m_Triggers.Contains(id);
    }
}
