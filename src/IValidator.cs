/*
 * Decides whether a converted configuration value is acceptable for a member.
 */
namespace OpenRTM.Core
{
    public interface IValidator
    {
        bool Validate(object value);
    }
}
