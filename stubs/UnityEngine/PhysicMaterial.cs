// Part of the plain stand-in for Unity's engine API: PhysicMaterial (a collider's surface asset; no solver reads it).
namespace UnityEngine
{
    public class PhysicMaterial : Object
    {
    }
}
