/*
 * Result codes of connect and disconnect calls; RTC_OK means success.
 */
namespace OpenRTM.Core
{
    public enum ReturnCode_t
    {
        RTC_OK,
        RTC_ERROR,
        BAD_PARAMETER,
        UNSUPPORTED,
        OUT_OF_RESOURCES,
        PRECONDITION_NOT_MET
    }
}
