using System.IO;
using System.Net;
using System.Text;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The HTTP response of a raw processor. With a JSONP callback set, the body the processor writes
    /// goes out as callback(body).
    /// </summary>
    public class RawHttpResponse
    {
        private readonly HttpListenerResponse _response;
        private string _jsonCallBack;
        private bool _callBackOpened;

        public RawHttpResponse(HttpListenerResponse response)
        {
            _response = response;
        }

        /// <summary>True once the processor wrote to the body; its status and headers are then sent.</summary>
        public bool IsStarted { get; private set; }

        public int StatusCode
        {
            get { return _response.StatusCode; }
            set { _response.StatusCode = value; }
        }

        public string ContentType
        {
            get { return _response.ContentType; }
            set { _response.ContentType = value; }
        }

        public long ContentLength
        {
            get { return _response.ContentLength64; }
            set { SetContentLength(value); }
        }

        public long ContentLength64
        {
            get { return _response.ContentLength64; }
            set { SetContentLength(value); }
        }

        public Encoding ContentEncoding
        {
            get { return _response.ContentEncoding; }
            set { _response.ContentEncoding = value; }
        }

        public bool SendChunked
        {
            get { return _response.SendChunked; }
            set { _response.SendChunked = value; }
        }

        public bool KeepAlive
        {
            get { return _response.KeepAlive; }
            set { _response.KeepAlive = value; }
        }

        public Stream OutputStream
        {
            get { return GetOutputStream(); }
        }

        public Stream GetOutputStream()
        {
            IsStarted = true;
            if (!string.IsNullOrEmpty(_jsonCallBack) && !_callBackOpened)
            {
                _callBackOpened = true;
                byte[] opening = Encoding.UTF8.GetBytes(_jsonCallBack + "(");
                _response.OutputStream.Write(opening, 0, opening.Length);
            }
            return _response.OutputStream;
        }

        public void AddHeader(string name, string value)
        {
            _response.AddHeader(name, value);
        }

        public void AppendHeader(string name, string value)
        {
            _response.AppendHeader(name, value);
        }

        public void Redirect(string url)
        {
            _response.Redirect(url);
        }

        /// <summary>Wraps the body in the JSONP callback; empty or null sends plain JSON.</summary>
        public void SetJsonCallBack(string callBack)
        {
            _jsonCallBack = callBack;
            if (!string.IsNullOrEmpty(callBack))
            {
                _response.ContentType = "application/javascript";
            }
        }

        /// <summary>The length of the body the processor writes (the JSONP wrapping is added).</summary>
        public void SetContentLength(long length)
        {
            if (!string.IsNullOrEmpty(_jsonCallBack))
            {
                length += Encoding.UTF8.GetByteCount(_jsonCallBack) + 2;
            }
            _response.ContentLength64 = length;
        }

        public void SetSendChunked(bool sendChunked)
        {
            _response.SendChunked = sendChunked;
        }

        public void SetKeepAlive(bool keepAlive)
        {
            _response.KeepAlive = keepAlive;
        }

        public void SetContentType(string contentType)
        {
            _response.ContentType = contentType;
        }

        public void SetContentEncoding(Encoding encoding)
        {
            _response.ContentEncoding = encoding;
        }

        public void SetEncoding(Encoding encoding)
        {
            _response.ContentEncoding = encoding;
        }

        /// <summary>The listener sends what is written as it is written; nothing is held back.</summary>
        public void SetBufferOutput(bool bufferOutput)
        {
        }

        /// <summary>Debug output is never added to a response.</summary>
        public void SetDebugOutputDisabled(bool disabled)
        {
        }

        /// <summary>Error details are never added to a response.</summary>
        public void SetShowErrorDetails(bool show)
        {
        }

        /// <summary>Ends the body (closing a JSONP callback) and sends the response.</summary>
        public void Close()
        {
            try
            {
                if (_callBackOpened)
                {
                    _response.OutputStream.Write(new[] { (byte)')' }, 0, 1);
                }
                _response.Close();
            }
            catch (HttpListenerException)
            {
            }
            catch (IOException)
            {
            }
        }
    }
}
