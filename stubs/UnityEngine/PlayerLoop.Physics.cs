// Part of the plain stand-in for Unity's engine API: the physics step of the player loop and its reset.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        // Unity's simulation step after FixedUpdate: each Rigidbody on an active GameObject takes its forces and moves.
        static void SimulatePhysics()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.Simulate(Time.s_FixedDeltaTime);
        }

        static void ResetPhysics() => Physics.gravity = Physics.DefaultGravity;
    }
}
