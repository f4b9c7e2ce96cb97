// Stand-in for the Crestron processor's SIMPL# runtime (Crestron.SimplSharp): only the members
// this project calls, done with plain .NET.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public static class CrestronConsole
    {
        /// <summary>
        /// With no arguments the text is printed as it is, so replies holding braces pass through.
        /// </summary>
        public static void PrintLine(string format, params object[] args)
        {
            Console.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }
    }

    public static class ErrorLog
    {
        public static void Error(string format, params object[] args)
        {
            Console.Error.WriteLine("ERROR: " + string.Format(format, args));
        }
    }

    public class CCriticalSection
    {
        public void Enter() { Monitor.Enter(this); }
        public void Leave() { Monitor.Exit(this); }
    }

    public class CEvent
    {
        readonly AutoResetEvent _event = new AutoResetEvent(false);
        public void Close() { _event.Close(); }
        public bool Reset() { return _event.Reset(); }
        public bool Set() { return _event.Set(); }
        public bool Wait(int timeOutInMs) { return _event.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        readonly Mutex _mutex = new Mutex();
        public void Close() { _mutex.Close(); }
        public void ReleaseMutex() { _mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return _mutex.WaitOne(); }
    }

    public static class InitialParametersClass
    {
        public delegate string ResolveHostNameFunctionDelegate(string hostName);
        public static ResolveHostNameFunctionDelegate ResolveHostName;
    }
}

// These two namespaces are named by the project's using directives only; a namespace exists for
// another assembly only when it holds a type.
namespace Crestron.SimplSharp.CrestronIO
{
    static class Placeholder { }
}

namespace Amib.Threading.Internal
{
    static class Placeholder { }
}
