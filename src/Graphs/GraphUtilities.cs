/*
 * Graph helpers: a string hash that reuses Unity's Animator.StringToHash, and the rule that picks
 * the next node from a list of transitions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Graphs
{
    public class GraphUtilities
    {
            public static int StringToHash(string uniqueName)
            {
                return Animator.StringToHash(uniqueName);
            }

            /// <summary>
            /// Picks the first transition, in list order, that is not muted, passes Validate and
            /// has a non-null target; only that transition gets OnTransitioned. Returns null when
            /// none qualifies, for example on an empty list.
            /// </summary>
            public static INode ValidateTransitions(IList<ITransition> transitions)
            {
                INode result = null;
                int numTransitions = transitions.Count;
                for (int i = 0; i < numTransitions; ++i)
                {
                    ITransition aTransition = transitions[i];
                    if (!aTransition.Mute && aTransition.Validate())
                    {
                        result = aTransition.GetNextNode();
                        // A valid transition without a target does not end the scan; later
                        // transitions are still tried.
                        if (result != null)
                        {    
                            aTransition.OnTransitioned();
                            return result;
                        }

                    }
                }
                return result;
            }
    }

}
