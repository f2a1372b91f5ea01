/*
 * Runs the crosscutting demo of the examples executable under mono inside script. It types a
 * password containing one backspace, then checks the coloured prompt, the masking and the reported
 * length.
 */
using System.Diagnostics;
using System.Text;
using Xunit;

namespace Components.Tests.CrossCutting
{
    /// <summary>
    /// Mono only reads keys and sets colours on a terminal, so the crosscutting example runs under
    /// script(1), which gives it one.
    /// </summary>
    public class ConsoleTests
    {
        [Fact]
        public void PasswordIsMaskedWithBackspaceAndTheColourIsRestored()
        {
            var exe = RepositoryPath.Of("examples", "net48", "Examples.exe");
            // script runs quietly, passes on the child's exit code, flushes output and runs the
            // given command; its typescript goes to /dev/null.
            var start = new ProcessStartInfo("script", $"-qefc \"mono '{exe}' crosscutting\" /dev/null")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            start.EnvironmentVariables["TERM"] = "xterm";
            var output = new StringBuilder();
            using (var process = Process.Start(start))
            {
                // The prompt ends without a newline, so output is read one character at a time; -1
                // means end of stream.
                while (!output.ToString().EndsWith("Password: "))
                {
                    var next = process.StandardOutput.Read();
                    if (next < 0)
                    {
                        break;
                    }
                    output.Append((char)next);
                }
                // 0x7F is the DEL a terminal sends for backspace, so the password becomes "acd",
                // length 3.
                process.StandardInput.Write("ab\x7f" + "cd\r");
                process.StandardInput.Flush();
                // Reading the rest starts before the wait, so the child cannot stall on a full
                // output pipe.
                var rest = process.StandardOutput.ReadToEndAsync();
                Assert.True(process.WaitForExit(30000));
                output.Append(rest.Result);
            }

            var text = output.ToString();
            Assert.Contains("\x1b[36mPassword: \x1b[37m**", text);
            Assert.Contains("\x1b[32mPassword length: 3\r\n\x1b[37m", text);
            Assert.DoesNotContain("acd", text);
        }
    }
}
