/*
 * Login kinds numbered 0 to 2; the first is the default unset value.
 */
namespace GarleVia {
    public enum LoginInfoType {
        Torvivia,
        Ldap,
        Token
    }
}
