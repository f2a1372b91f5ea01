/*
 * Reads a password from the console without echoing it, printing one asterisk per typed key and
 * handling backspace, until Enter is pressed; the returned text excludes the Enter.
 */
using System;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public class ConsoleInput
  {
    public static string ReadPassword()
    {
      var password = "";
      var key = Console.ReadKey(true);
      while (key.Key != ConsoleKey.Enter)
      {
        if (key.Key != ConsoleKey.Backspace && key.Key != ConsoleKey.Enter)
        {
          password += key.KeyChar.ToString();
          Console.Write("*");
        }
        else if (key.Key == ConsoleKey.Backspace && password.Length > 0)
        {
          password = password.Substring(0, password.Length - 1);
          // Moves the cursor back, overwrites the last asterisk with a space, then moves back
          // again.
          Console.Write("\b \b");
        }
        key = Console.ReadKey(true);
      }
      Console.WriteLine();
      return password;
    }
  }
}
