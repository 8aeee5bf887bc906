/*
 * An attribute that attaches one description string to a class. AttributeUsage allows it on
 * classes only.
 */
#pragma warning disable 1591

namespace elbeRo.StateMachine.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class DescriptionAttribute : System.Attribute
    {
        #region Fields

        /// <summary>
        /// The description attribute.
        /// </summary>
        public readonly string description;
        #endregion // Fields

        #region Constructors

        public DescriptionAttribute(string description)
        {
            // Stored once here. The field is readonly, so it cannot change after construction.
            this.description = description;
        }
        #endregion // Constructors
    }
}
