/*
 * Keeps one shared stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. The static constructor builds the single instance, which
 * subscribes itself to both events. AddHandler and the unload callback take the same lock, so no
 * handler can be pushed while the stack is being run.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace ModuleSupport
{
	internal class ModuleUninitializer: Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;
		
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			var flag = false;
			// The constrained regions and PrepareDelegate prepare the handler ahead of time for
			// shutdown; the lock is released only if Monitor.Enter reported it taken.
			RuntimeHelpers.PrepareConstrainedRegions();

			try{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref flag);
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (flag)
					Monitor.Exit(@lock);
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);

			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();

			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				IEnumerator enumerator = base.GetEnumerator();

				try
				{
					// A Stack enumerates newest first, so handlers run in reverse order of adding.
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
						disposable.Dispose();
				}
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(@lock);
			}
		}
	}
}
