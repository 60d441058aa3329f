using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Server.Tests
{
    [Serializable]
    public class CountRequest : ServerRequest
    {
        public CountRequest(ServerUrls serverUrls, AuthInfo authInfo, int count)
            : base(serverUrls, authInfo)
        {
            Count = count;
        }

        public int Count { get; set; }
    }

    /// <summary>Streams 1..Count, two at a time.</summary>
    [RequestProcessorRegInfo(NeedAuth = false, NeedLicense = false)]
    public class CountRequestProcessor : StreamedRequestProcessor<CountRequest, object>
    {
        private readonly DataQueue<object> _queue = new DataQueue<object>(100);
        private bool _done;

        public CountRequestProcessor()
        {
            queueReader = _queue;
            MaxSentObjects = 2;
        }

        protected override bool _WorkDone
        {
            get { return _done; }
        }

        protected override void _Initialize(CountRequest request)
        {
        }

        protected override void _PrepareDataForSending(CountRequest request)
        {
            for (int i = 1; i <= request.Count; i++)
            {
                _queue.Enqueue(i);
            }
            _done = true;
        }

        protected override void _Release()
        {
        }
    }

    [Serializable]
    public class WhoAmIRequest : SingleObjectRequest
    {
        public WhoAmIRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, Guid.Empty, authInfo)
        {
        }
    }

    [RequestProcessorRegInfo(NeedAuth = true, NeedLicense = false)]
    public class WhoAmIRequestProcessor : SingleObjectRequestProcessor<WhoAmIRequest, string>
    {
        protected override string ProcessAndGetResult(WhoAmIRequest request)
        {
            return User.Name + " from " + ClientData.UserDomain;
        }
    }

    [Serializable]
    public class LicensedCommand : CommandRequest
    {
        public LicensedCommand(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }

    [RequestProcessorRegInfo(NeedAuth = false, NeedLicense = true)]
    public class LicensedCommandProcessor : RequestProcessor<LicensedCommand>
    {
        public static int Executed;

        protected override void ProcessRequestInternal(LicensedCommand request)
        {
            Executed++;
        }
    }

    [RawRequestProcessorRegInfo(RequestName = "echo", RequestProcessorType = typeof(EchoProcessor), NeedAuth = false)]
    public class EchoProcessor : RawRequestProcessorBase
    {
        public override void Process()
        {
            SendResponse(System.Net.HttpStatusCode.OK, GetParameter("text", string.Empty) + (User == null ? "" : " for " + User.Name));
        }
    }

    [RawRequestProcessorRegInfo(RequestName = "private", RequestProcessorType = typeof(PrivateProcessor), NeedAuth = true)]
    public class PrivateProcessor : RawRequestProcessor
    {
        public override void Execute()
        {
            SendAnswer(System.Net.HttpStatusCode.OK, "secret");
        }
    }

    public class GreetingQueryProcessor : XmlQueryProcessor
    {
        public GreetingQueryProcessor(string queryName)
            : base(queryName)
        {
        }

        public override bool NeedAuth
        {
            get { return false; }
        }

        public override XmlQueryResult ProcessXmlQuery(dynamic queryParams)
        {
            string text = queryParams.text;
            if (string.IsNullOrEmpty(text))
            {
                throw new GardalorException("No text field");
            }
            var result = new XmlQueryResult(queryName, true, "", null);
            result.AddField("text", text);
            return result;
        }
    }
}
