namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Use this attribute on a color parameter to turn it into a trackball in the Inspector.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the color correction method to execute for this trackball.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Creates a new <see cref="TrackballAttribute"/> instance.
        /// </summary>
        public TrackballAttribute(string method)
        {
            // The method name is kept as a plain string, so renaming that method does not update
            // the attributes that refer to it.
            this.method = method;
        }
    }

    /// <summary>
    /// Use this attribute to represent a color grading parameter in the Inspector.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}
