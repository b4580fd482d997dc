namespace V {
    /// <summary>
    ///   <para>A special class for specifying a HideInInspector attribute.</para>
    /// </summary>
    public sealed class HideInInspector : System.Attribute {}
}
