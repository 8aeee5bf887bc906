// Part of the plain stand-in for Unity's engine API: Skybox (the material a camera draws as its sky).
namespace UnityEngine
{
    public class Skybox : Behaviour
    {
        public Material material { get; set; }
    }
}
