using System;
using System.Threading;

namespace Gardalor
{
    /// <summary>
    /// A named worker that calls DoWork over and over on its own thread between Start and Stop; a
    /// DoWork that throws is logged and the loop goes on.
    /// </summary>
    public abstract class QueuedProcessor : IDisposable
    {
        private readonly bool _isBackground;
        private Thread _thread;
        private volatile bool _stopping;

        protected QueuedProcessor(string name, bool isBackground)
        {
            Name = name;
            _isBackground = isBackground;
        }

        public string Name { get; }

        public bool IsStarted
        {
            get { return _thread != null; }
        }

        public void Start()
        {
            if (_thread != null)
            {
                return;
            }
            _stopping = false;
            _thread = new Thread(Loop) { Name = Name, IsBackground = _isBackground };
            _thread.Start();
        }

        public void Stop()
        {
            Thread thread = _thread;
            if (thread == null)
            {
                return;
            }
            _stopping = true;
            thread.Join();
            _thread = null;
        }

        public void Dispose()
        {
            Stop();
        }

        protected abstract void DoWork();

        private void Loop()
        {
            while (!_stopping)
            {
                try
                {
                    DoWork();
                }
                catch (Exception exception)
                {
                    AppLog.Manager.LogException(exception, Name + " failed");
                }
            }
        }
    }
}
