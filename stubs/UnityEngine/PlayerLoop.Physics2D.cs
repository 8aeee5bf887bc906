// Part of the plain stand-in for Unity's engine API: the 2D physics step and reset of the player loop.
namespace UnityEngine
{
    public static partial class PlayerLoop
    {
        // After the FixedUpdate messages, as Unity's own 2D physics step.
        static void SimulatePhysics2D()
        {
            foreach (GameObject go in SceneRoots.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Rigidbody2D body in go.GetComponents<Rigidbody2D>()) body.Simulate(Time.s_FixedDeltaTime);
            }
        }

        static void ResetPhysics2D() => Physics2D.Reset();
    }
}
