/*
 * Marks a block of work on the current thread: creating a scope pushes a new Guid and a name onto
 * the log4net thread context stacks Scope:Id and Scope:Name, and disposing pops them, so every
 * event logged in between can show them. Without a name, the scope is named after the first stack
 * frame outside this library's namespace. Subclasses add behavior by overriding Dispose(bool),
 * which runs before the pop. The Wrap helpers run a delegate inside a scope, log any exception at
 * Error and rethrow it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

using log4net;

namespace LogComponentsV2.Log4net
{
    public class LogScope : IDisposable
    {
        public const string PropertyLogScopeId = "Scope:Id";
        public const string PropertyLogScopeName = "Scope:Name";

        public string Name { get; private set; }
        public ILog Log { get; }
        public Guid Id { get; private set; }
        public bool AutoLog { get; set; }

        public LogScope(ILog log, string name)
        {
            Log = log;
            Name = name;
            Id = Guid.NewGuid();
            
            // The stacks belong to the current thread, so a scope must be disposed on that thread
            // and in reverse order of creation, or a pop removes another scope's entry.
            log4net.ThreadContext.Stacks[PropertyLogScopeId].Push(Id.ToString("D"));
            log4net.ThreadContext.Stacks[PropertyLogScopeName].Push(Name);

            if (AutoLog)
            {
                log.Info("Start: " + name);
            }
        }

        public LogScope(string logger, string name)
            : this(LogManager.GetLogger(logger), name)
        {

        }

        public LogScope(ILog log)
            : this(log, GetMethodName())
        {

        }

        protected static string GetMethodName()
        {
            var method = GetCallingMethod();

            return method.DeclaringType != null
                ? $"{method.DeclaringType.FullName}.{method.Name}"
                : method.Name;
        }

        protected static MethodBase GetCallingMethod()

        {

            // The namespace of LogScope; every type whose full name contains it, caller types
            // included, is skipped below.
            var currentTypeNamespace = MethodBase.GetCurrentMethod().DeclaringType?.Namespace ?? string.Empty;
            var stackTrace = new StackTrace();
            var stackFrames = stackTrace.GetFrames();
            // Frame 0 is this method itself, so its type is LogScope.
            var currentMethod = stackTrace.GetFrame(0).GetMethod();
            if (currentMethod.DeclaringType == null)
            {
                return null;
            }

            return stackFrames
                .Select(stackFrame => new
                {
                    stackFrame,
                    method = stackFrame.GetMethod(),
                })
                .Where(v => v.method.DeclaringType != null)
                .Where(v => v.method.DeclaringType.FullName != currentMethod.DeclaringType.FullName)
                .Where(v => !v.method.DeclaringType.FullName?.Contains(currentTypeNamespace) ?? false)
                .Where(v => !v.method.DeclaringType.FullName?.Contains("System.Diagnostic") ?? true)
                .Select(v => v.stackFrame.GetMethod())
                .FirstOrDefault();
        }

        public void Dispose()
        {
            // Runs first so that subclass entries, such as a Stop or duration line, are still
            // logged with this scope's Id and Name.
            Dispose(true);

            log4net.ThreadContext.Stacks[PropertyLogScopeId].Pop();
            log4net.ThreadContext.Stacks[PropertyLogScopeName].Pop();

            if (AutoLog)
            {
                Log.Info("Stop: " + Name);
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reached only when Dispose was not called; it leaves the stacks untouched.
        /// </summary>
        ~LogScope()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {

        }

        #region wrappers

        public static TReturnValue Wrap<TReturnValue>(Func<TReturnValue> action, ILog log)
        {
            return Wrap(action, null, null, log);
        }

        public static TReturnValue Wrap<TReturnValue>(Func<TReturnValue> action, string name, ILog log)
        {
            return Wrap(action, name, null, log);
        }

        public static TReturnValue Wrap<TReturnValue>(Func<TReturnValue> action, string name, string errorMessage, ILog log)
        {
            var returnValue = default(TReturnValue);

            Wrap(() => { returnValue = action(); }, name, errorMessage, log);

            return returnValue;
        }
        public static void Wrap(Action action, string name, ILog log)
        {
            Wrap(action, name, null, log);
        }

        public static void Wrap(Action action, ILog log)
        {
            Wrap(action, null, null, log);
        }

        public static void Wrap(Action action, string name, string errorMessage, ILog log)
        {
            // The Wrap overloads lie in this namespace, so an unnamed scope takes the method that
            // called Wrap.
            var scope = (string.IsNullOrEmpty(name))
                ? new LogScope(log)
                : new LogScope(log, name);

            Wrap(action, name, errorMessage, log, scope);
        }

        public static void Wrap(Action action, string name, string errorMessage, ILog log, LogScope scope)
        {
            // The scope is disposed whether or not the delegate throws, and the Error entry is
            // written first, while the scope's Id and Name are still on the stacks.
            using (scope)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    if (string.IsNullOrEmpty(errorMessage)) 
                    {
                        errorMessage = "An unexpected error occured: " + ex.Message;
                    }
                    log.Error(errorMessage, ex);
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
        }
        #endregion
    }
}
