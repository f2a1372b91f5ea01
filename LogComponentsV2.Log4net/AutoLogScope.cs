/*
 * Extends LogScope so that each scope writes an Info entry "Start: name" when created and "Stop:
 * name" when disposed, and offers Wrap helpers that run a delegate inside such a scope. Start is
 * logged after the base constructor has pushed the scope's Id and Name onto the thread context
 * stacks, and Stop runs before LogScope.Dispose pops them, so both entries carry the scope's
 * context.
 */
using System;

using log4net;

namespace LogComponentsV2.Log4net
{
    public class AutoLogScope : LogScope
    {
        public AutoLogScope(ILog log, string name)
            : base(log, name)
        {
            LogStart();
        }

        public AutoLogScope(string logger, string name)
            : base(logger, name)
        {
            LogStart();
        }

        public AutoLogScope(ILog log)
            : base(log)
        {
            LogStart();
        }

        private void LogStart()
        {
            Log.Info("Start: " + Name);
        }

        protected override void Dispose(bool disposing)
        {
            // A finalizer call passes false and logs nothing.
            if (!disposing)
            {
                return;
            }

            Log.Info("Stop: " + Name);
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
            // A null or empty name lets LogScope name the scope after the first calling method
            // outside this namespace; LogScope's five-argument Wrap then disposes the scope and
            // logs and rethrows any exception.
            var scope = (string.IsNullOrEmpty(name))
                ? new AutoLogScope(log)
                : new AutoLogScope(log, name);

            Wrap(action, name, errorMessage, log, scope);
        }
        #endregion
    }
}
