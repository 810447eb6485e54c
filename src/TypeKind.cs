/*
 * Kind of port type passed when creating port managers.
 */
namespace OpenRTM.Core
{
    public enum TypeKind
    {
        DynamicContract
    }
}
