using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute to use on numerical properties to define a minimum value. This attribute
    /// will prevent the user from inputing a value below the minimum.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The minimum value the user can input.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Create a new <see cref="MinAttribute"/> instance.
        /// </summary>
        /// <param name="min">Minimum value</param>
        public MinAttribute(float min)
        {
            // This only stores the bound. Nothing in this class clamps values, so enforcement
            // rests with whatever reads min.
            this.min = min;
        }
    }
}
