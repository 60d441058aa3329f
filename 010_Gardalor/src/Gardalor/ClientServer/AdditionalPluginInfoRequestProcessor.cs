/*
 * Answers a streamed request for a plugin's additional information by creating an instance of the
 * registered plugin type, asking it for that information and queuing at most one result for
 * sending. In the cloud version validation is skipped; otherwise the request goes through the
 * config-request validator. No authentication is required, but a license is.
 */
using System;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer
{
	[RequestProcessorRegInfo(NeedAuth = false, NeedConfig = false, NeedLicense = true, NeedSameVersion = false )]
	internal class AdditionalPluginInfoRequestProcessor : StreamedRequestProcessor<AdditionalPluginInfoRequest, Object>
	{
        readonly RequestValidator _requestValidator;
        readonly DataQueue<Object> _queue;
        bool _workDone;

		public AdditionalPluginInfoRequestProcessor( RequestValidator requestValidator )
		{
			// Queue capacity and MaxSentObjects are both 1 because a request produces at most one
			// result object.
			_queue = new DataQueue<Object>( 1, false, false );
            _requestValidator = requestValidator;
            queueReader = _queue;
            this.MaxSentObjects = 1;
		}

		protected override void _Initialize(AdditionalPluginInfoRequest request)
		{
		}

		protected override void _PrepareDataForSending(AdditionalPluginInfoRequest request)
		{
            // Validate Plugin Id
            if (!PluginManager.GetInstance().RegisteredPlugins.ContainsKey(request.PluginId))
                LoggerFactory.LogWarning("Requested plugin " + request.PluginId.ToString() + " is not registered on server");

            else
            {
                var pluginBase = Activator.CreateInstance(PluginManager.GetInstance().RegisteredPlugins[request.PluginId].PluginType) as VideoAnalyst;

                Object result = new Object();
                if (pluginBase != null)
                {
                    if (request.CmdObject == null)
                        result = pluginBase.GetAdditionalInfo();
                    else
                        result = pluginBase.GetAdditionalInfo(new Object[] { request.CmdObject });
                }
                // An unregistered plugin id only logs a warning and queues nothing. A plugin type
                // that is not a VideoAnalyst still queues a plain Object.
                _queue.Enqueue(result);
            }

            // Set in both branches, so the stream ends after a single preparation pass.
            _workDone = true;
		}


		protected override bool _WorkDone
		{
			get { return _workDone; }
		}

		protected override void _Release()
		{
		}

		protected override Exception _ValidateRequestSafe(AdditionalPluginInfoRequest request)
		{
			if (ApplicationMode.IsCloudVersion()) return null;
			return _requestValidator.ValidateConfigRequest(request, ClientData);
		}
	}
}
