using System.Threading;

namespace Gardalor.Util
{
    /// <summary>What a worker thread gets: its parameter and whether it has been asked to stop.</summary>
    public class ThreadArgs
    {
        private volatile bool _canceled;

        public ThreadArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }

        public bool IsNotCanceled
        {
            get { return !_canceled; }
        }

        public Thread Thread { get; internal set; }

        public void Cancel()
        {
            _canceled = true;
        }
    }
}
