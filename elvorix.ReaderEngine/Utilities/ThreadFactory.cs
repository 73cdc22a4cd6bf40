using System;
using System.Threading;

namespace elvorix.ReaderEngine.Utilities
{
    public static class ThreadFactory
    {
        // A named thread, not yet started; it does not keep the program alive.
        public static Thread GetThread(string name, ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.Name = name;
            thread.IsBackground = true;
            return (thread);
        }

        public static void DoWork(WaitCallback work)
        {
            ThreadPool.QueueUserWorkItem(work);
        }
    }
}
