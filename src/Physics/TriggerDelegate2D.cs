/*
 * Sends 2D trigger enter, stay and exit messages to the matching base-class actions through one
 * shared check that, when ignoreTrigger is set, drops messages whose other collider is itself a
 * trigger.
 */
using System;
using UnityEngine;

namespace elbeRo.Physics
{

    [AddComponentMenu("elbeRo/Physics/Trigger2D Delegate")]
    public class TriggerDelegate2D : AbstractTriggerDelegate<Collider2D>
    {
        private void OnTriggerEnter2D(Collider2D other)
        {
            PerformTriggerAction(other, Enter);
        }

        private void OnTriggerStay2D(Collider2D other)
        {
            PerformTriggerAction(other, Stay);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            PerformTriggerAction(other, Exit);
        }

        protected override void PerformTriggerAction(Collider2D other, Action<Collider2D> action)
        {
            if (!ignoreTrigger || !other.isTrigger)
            {
                base.PerformTriggerAction(other, action);
            }
        }

    }
}
