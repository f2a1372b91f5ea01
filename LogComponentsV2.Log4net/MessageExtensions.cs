/*
 * Trims a message longer than 100000 characters to exactly 100000, with "TRIMMED: " at the start
 * and " ..." at the end.
 */
namespace LogComponentsV2.Log4net
{
    public static class MessageExtensions
    {
        public const int MessageTrimLimit = 100000;

        public static string GetTrimmed(this string message)
        {
            if (message.Length > MessageTrimLimit)
            {
                return $"TRIMMED: {message.Substring(0, MessageTrimLimit - "TRIMMED: ".Length - " ...".Length)} ...";
            }

            return message;
        }
    }
}
