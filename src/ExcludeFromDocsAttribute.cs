using System;

namespace V {
    /// <summary>
    /// <para>ExcludeFromDocsAttribute.</para>
    /// </summary>
    public class ExcludeFromDocsAttribute : System.Attribute {}
}
