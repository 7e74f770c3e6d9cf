/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor creates the lock before the single
 * instance, whose constructor hooks both events to SingletonDomainUnload. AddHandler pushes under
 * that lock, and SingletonDomainUnload walks the stack under the same lock, so handlers run newest
 * first.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Collections;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
        static object _lock;
        internal static ModuleUninitializer _ModuleUninitializer;
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                // Enter sets lockTaken only once the lock is held, so the finally block releases
                // only a lock this call owns.
                Monitor.Enter(_lock, ref lockTaken);

                // Preparing the delegate in advance lets it run inside the constrained region at
                // unload.
                RuntimeHelpers.PrepareDelegate(handler);

                Push(handler);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _lock = new object();

            _ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        ModuleUninitializer()
        {
            EventHandler t = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += t;
            AppDomain.CurrentDomain.ProcessExit += t;
        }
        [PrePrepareMethod]
        [SecurityCritical]
        void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref lockTaken);
                // Stack enumeration is last-in first-out, so the last handler added runs first.
                foreach (EventHandler handler in this)
                    handler.Invoke(source, arguments);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }
    }
}
