// Stands in for the control processor's SIMPL+ runtime (Crestron.SimplSharp and Amib.Threading):
// thin wrappers on .NET's own primitives, for the types that the user module in src/ names.
using System.Threading;

namespace Crestron.SimplSharp
{
    // The module only creates one and never uses it.
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent handle = new AutoResetEvent( false );

        public void Close()
        {
            handle.Close();
        }

        public bool Reset()
        {
            return handle.Reset();
        }

        public bool Set()
        {
            return handle.Set();
        }

        public bool Wait( int timeOutInMs )
        {
            return handle.WaitOne( timeOutInMs );
        }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();

        public void Close()
        {
            mutex.Close();
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return mutex.WaitOne();
        }
    }
}

namespace Amib.Threading
{
    // The module names this namespace in a using directive and none of its types. A namespace
    // with no type in it does not exist for another assembly, so this placeholder holds it.
    internal class Placeholder
    {
    }
}
