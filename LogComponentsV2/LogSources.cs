/*
 * Lists five log categories, valued 0 (Error) through 4 (Framework) in declaration order, since no
 * explicit values are given.
 */
namespace LogComponentsV2
{
    public enum LogSources
    {
        Error,
        Business,
        Generic,
        Performance,
        Framework
    }
}
