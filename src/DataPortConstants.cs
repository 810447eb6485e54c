/*
 * String values for subscription and dataflow types; LocalInPortManager compares the dataflow
 * property with PUSH and PULL.
 */
namespace OpenRTM.Core
{
    public static class DataPortConstants
    {
        public const string FLUSH = "flush";
        public const string NEW = "new";
        public const string PERIODIC = "periodic";
        public const string PUSH = "push";
        public const string PULL = "pull";
    }
}
