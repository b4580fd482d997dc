/*
 * Public sealed marker attribute with no members or usage restrictions.
 */
namespace V {
    public sealed class SecuritySafeCriticalAttribute : System.Attribute {}
}
