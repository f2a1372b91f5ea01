/*
 * Runs an async delegate on the thread pool and blocks until it ends, rethrowing its exception
 * unwrapped rather than as an AggregateException.
 */
using System;
using System.Threading.Tasks;

namespace SymeLor.Lorrevex.FederatedAuthentication.CrossCutting
{
  public static class TaskHelper
  {
    public static T Sync<T>(Func<Task<T>> task)
    {
      return Task.Run(task).GetAwaiter().GetResult();
    }
    public static void Sync(Func<Task> task)
    {
      Task.Run(task).GetAwaiter().GetResult();
    }
  }
}
