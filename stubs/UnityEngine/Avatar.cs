// Part of the plain stand-in for Unity's engine API: Avatar (a humanoid one maps each HumanBodyBones to the name of a Transform under the Animator).
namespace UnityEngine
{
    public class Avatar : Object
    {
        [SerializeField] bool m_IsHuman;
        [SerializeField] internal string[] m_HumanBoneNames = new string[0];

        public bool isHuman => m_IsHuman;
    }
}
