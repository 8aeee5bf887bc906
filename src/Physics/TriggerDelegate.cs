/*
 * Routes 3D trigger messages through PerformTriggerAction, which passes each on to the base class
 * unless ignoreTrigger is set and the other collider is a trigger.
 */
using System;
using UnityEngine;

namespace elbeRo.Physics
{

    [AddComponentMenu("elbeRo/Physics/TriggerDelegate")]
    public class TriggerDelegate : AbstractTriggerDelegate<Collider>
    {
        private void OnTriggerEnter(Collider other)
        {
            PerformTriggerAction(other, Enter);
        }

        private void OnTriggerExit(Collider other)
        {
            PerformTriggerAction(other, Exit);
        }

        private void OnTriggerStay(Collider other)
        {
            PerformTriggerAction(other, Stay);
        }

        protected override void PerformTriggerAction(Collider other, Action<Collider> action)
        {
            // Example: with ignoreTrigger true, a trigger volume entering is dropped while a solid
            // collider still passes.
            if (!ignoreTrigger || !other.isTrigger)
            {
                base.PerformTriggerAction(other, action);
            }
        }
    }
}
