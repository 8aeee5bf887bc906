/*
 * Reads the contact points currently touching one 2D collider and stores them as an array of
 * ContactPoint2D. The collider is looked up from the GameObject parameter only on state entry and
 * then cached. Later updates, which run only when everyFrame is set, query that same collider.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Physics2D
{
    [AddComponentMenu("Physics2D/Physics2D: Get Contacts")]
    [HelpURL("https://docs.unity3d.com/ScriptReference/Physics2D.GetContacts.html")]
    public sealed class GetContacts : SerializedAction, IStateMachineAction
    {
        /// <summary>
        /// Upper bound on the contacts reported per query; any contacts beyond this number are
        /// dropped.
        /// </summary>
        private const int MaxContacts = 16;

        [SerializeField]                                 private GameObjectParameter collider;
        [SerializeField]                                 private bool                everyFrame;
        [SerializeField] [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        [Tooltip("The result is an array of ContactPoints")]
        private InstanceParameter                        contacts;

        private Collider2D cachedCollider;
        
        public override void OnStateEnter()
        {
            base.OnStateEnter();

            cachedCollider = collider.Value.GetComponent<Collider2D>();
            
            GetContactPoints();
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                GetContactPoints();
            }
        }

        private void GetContactPoints()
        {
            ContactPoint2D[] contactPoints = new ContactPoint2D[MaxContacts];
            int count = UnityEngine.Physics2D.GetContacts(cachedCollider, contactPoints);
            // Trims the buffer to the filled count. For example, 3 contacts give a length-3 array,
            // and no contacts give an empty array.
            System.Array.Resize(ref contactPoints, count);
            contacts.Value = contactPoints;
        }
    }
}
