/*
 * Exposes a fixed interface version number.
 */
namespace PELRINEX.DDC.Media.Contracts
{
    public static class DDCMediaConstants
    {
        /// <summary>
        /// Declared as a property rather than a const, so callers read 102 at runtime instead of
        /// compiling the value into their own code.
        /// </summary>
        public static int InterfaceVersion { get { return 102; } }
    }
}
