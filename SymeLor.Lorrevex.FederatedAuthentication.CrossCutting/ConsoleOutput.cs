/*
 * Temporarily changes the console text color. The constructor saves the current color and sets the
 * new one, and Dispose restores the saved color once, so writes inside a using block get the new
 * color.
 */
using System;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public class ConsoleOutput : IDisposable
  {
    private ConsoleColor _originalColor;

    public ConsoleOutput(ConsoleColor color)
    {
      _originalColor = Console.ForegroundColor;
      Console.ForegroundColor = color;
    }

    #region IDisposable Support
    private bool disposedValue = false;

    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        if (disposing)
        {
          Console.ForegroundColor = _originalColor;
        }

        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }
    #endregion
  }
}
