namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Use this attribute on your effect settings if you want to provide a custom
    /// getter/setter and be in control of how your effect parameters get serialized
    /// and deserialized.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the field for which the attribute will act.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// Set it to true if you want to update a value after changing it in the Inspector.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Creates a new <see cref="GetSetAttribute"/> instance.
        /// </summary>
        public GetSetAttribute(string name)
        {
            // PropertyAttribute targets fields. The name is stored as given, and nothing here
            // checks that a field with that name exists.
            this.name = name;
        }
    }
}
