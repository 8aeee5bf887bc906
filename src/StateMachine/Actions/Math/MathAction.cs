/*
 * Applies one arithmetic operation with a float argument to an int or float source parameter and
 * writes the outcome into a target parameter on state entry; the class defines no per-update
 * override. Source and target must share the same type, int or float, or nothing is written. The
 * value is widened to double for the operation and narrowed back to the target's type at the end.
 */
using elbeRo.StateMachine.Parameters;
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Math
{
    [Obsolete("Please use the distinct math actions instead")]
    public sealed class MathAction : SerializedAction, IStateMachineAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private AbstractParameter source;

        [SerializeField]
        private Operation operation = Operation.Add;

        [SerializeField]
        private FloatParameter argument;

        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private AbstractParameter target;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            var typeSource = source.Parameter.Type;
            var typeTarget = target.Parameter.Type;

            // A type mismatch, such as an int source with a float target, or any other parameter
            // type returns without touching the target.
            if (typeSource != typeTarget || (typeSource != ParameterType.Int && typeSource != ParameterType.Float))
            {
                return;
            }

            // A double holds every int and float value exactly, so one code path serves both
            // source types.
            var src = 0.0;

            if (typeSource == ParameterType.Int)
            {
                src = source.Parameter.IntValue;
            }
            else if (typeSource == ParameterType.Float)
            {
                src = source.Parameter.FloatValue;
            }

            switch (operation)
            {
                case Operation.Add:
                    src += argument;
                    break;
                case Operation.Subtract:
                    src -= argument;
                    break;
                case Operation.Multiply:
                    src *= argument;
                    break;
                case Operation.Divide:
                    src /= argument;
                    break;
                case Operation.Max:
                    // Max and Min compare the argument with the source, so Max with argument 0
                    // turns a negative source into 0.
                    src = System.Math.Max(argument, src);
                    break;
                case Operation.Min:
                    src = System.Math.Min(argument, src);
                    break;
                default:
                    break;
            }

            if (typeTarget == ParameterType.Int)
            {
                // The cast truncates toward zero: source 5 with Multiply and argument 1.5 gives
                // 7.5 and stores 7, and -7.5 would store -7.
                target.Parameter.IntValue = (int)src;
            }
            else if (typeTarget == ParameterType.Float)
            {
                target.Parameter.FloatValue = (float)src;
            }
        }

        /// <summary>
        /// Unity stores enum fields by their numeric value, so inserting or reordering members
        /// changes which operation saved components use.
        /// </summary>
        public enum Operation
        {
            Add,
            Subtract,
            Multiply,
            Divide,
            Max,
            Min
        }
    }
}
