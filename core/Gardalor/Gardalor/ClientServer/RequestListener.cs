using System;
using System.Net;
using System.Threading;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The request host's transport: HTTP on the server's address and port; each request is answered
    /// by the RequestProcessorHost on a pool thread.
    /// </summary>
    public class RequestListener : IStartable
    {
        private readonly RequestProcessorHost _host;
        private readonly HttpListener _listener = new HttpListener();
        private readonly IMcLogger _logger = LoggerFactory.GetLogger("RequestHost");
        private Thread _acceptThread;

        public RequestListener(RequestProcessorHost host, string address, int port)
        {
            _host = host;
            Prefix = "http://" + address + ":" + port + "/";
            _listener.Prefixes.Add(Prefix);
        }

        public string Prefix { get; }

        public void Start()
        {
            _listener.Start();
            _acceptThread = new Thread(AcceptRequests) { IsBackground = true, Name = "RequestListener" };
            _acceptThread.Start();
            _logger.LogInfo("Listening on " + Prefix);
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
            _acceptThread?.Join(5000);
            _logger.LogInfo("Stopped listening on " + Prefix);
        }

        private void AcceptRequests()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Answer((HttpListenerContext)state), context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                _host.ProcessHttpRequest(context);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Request " + context.Request.RawUrl + " failed");
            }
        }
    }
}
