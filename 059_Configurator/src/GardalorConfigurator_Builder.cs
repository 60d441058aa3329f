/*
 * Acts as the server object for the configurator. Construct registers this instance with
 * SettingsManager and CentralServerFactory, after which its real-time camera members hand out a
 * RealTimeCameraChannel. The SecChannel comes from a replaceable getter delegate, which is either
 * the constructor argument or a lookup by id in Config. GetRealTimeCameraChannel builds a channel
 * with a camera service and a deep-cloned definition, and keeps it in _rtChannel until the
 * serialized definition differs. All camera overloads share that one cached channel and the
 * current getter, so the channel they return depends on the last
 * GetClientRealTimeCameraChannel(Guid) call.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;

namespace Configurator
{
    public class GardalorConfigurator_Builder : ISysServerAccess, IGuiServerAccess
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public GardalorConfigurator_Builder() : this(null) { }

        /// <summary>
        /// Cached channel shared by every camera overload; the initial instance has no ChDef, so
        /// the first non-null definition always triggers a rebuild.
        /// </summary>
        private RealTimeCameraChannel _rtChannel = new RealTimeCameraChannel(true);
        private readonly object _confLocker = new object();

        /// <summary>
        /// Source of the channel definition; GetClientRealTimeCameraChannel(Guid) replaces it
        /// whenever Config is set, and the replacement stays in effect for later calls.
        /// </summary>
        private Func<SecChannel> _secChannelGetter;

        public GardalorConfigurator_Builder(Func<SecChannel> secChannelGetter)
        {
            _secChannelGetter = secChannelGetter;
        }

        #region IServer impls
        /// <summary>
        /// Both parameters are ignored; each registration receives this same instance, typed as the
        /// interface that registry expects.
        /// </summary>
        public void Construct(IServiceLocator serviceLocator, IAppTerminator appTerminator)
        {
            SettingsManager.SetServer((ISysServerAccess)this);
            CentralServerFactory.SetServer((IGuiServerAccess)this);
        }

        public bool Authenticate()
        {
            throw new NotImplementedException();
        }

        public void Release()
        {}

        public void Cloud_ReInitChannelsForClient(List<Guid> addedChannels, List<Guid> removedChannels, List<Guid> changedChannels)
        {
            throw new NotImplementedException();
        }

        public bool IsClientConfigChange(CommonConfig newConfig)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null without touching the cache when the getter yields no definition; otherwise
        /// returns the cached channel, rebuilding it first if the definition differs from the
        /// stored one.
        /// </summary>
        private RealTimeCameraChannel GetRealTimeCameraChannel()
        {
            SecChannel ch = _secChannelGetter();

            if (ch == null)
                return null;

            // ChDef stores a deep clone rather than ch itself, so later edits to the caller's
            // object show up as a byte difference on the next comparison instead of being compared
            // against themselves.
            if (CheckSecChannelChanged(ch))
                _rtChannel = new RealTimeCameraChannel(true)
                    {
                        CameraService = CameraServiceFactory.GetInstance().ConstructCameraService(ch),
                        ChDef = (SecChannel)ObjectSerializationHelper.DeepClone(ch)
                    };

            return _rtChannel;
        }

        /// <summary>
        /// Compares by serialized content, not by reference: two separately built SecChannel
        /// objects with identical fields count as unchanged and keep the existing camera service.
        /// </summary>
        private bool CheckSecChannelChanged(SecChannel ch)
        {
            bool changed = _rtChannel.ChDef == null;

            if (!changed)
            {
                byte[] old = ObjectSerializationHelper.Serialize(_rtChannel.ChDef);
                byte[] new_ = ObjectSerializationHelper.Serialize(ch);

                // For example, if one field of ch was edited since the last build, the byte
                // vectors differ, changed becomes true and the caller constructs a new camera
                // service.
                changed = !ObjectSerializationHelper.IsEqualToByteVector(old, new_);
            }

            return changed;
        }

        /// <summary>
        /// When Config is null the previous getter is kept, so the result may belong to a channel
        /// other than channelId; the lambda reads Config at call time, so it follows later Config
        /// assignments.
        /// </summary>
        public RealTimeCameraChannel GetClientRealTimeCameraChannel(Guid channelId)
        {
            if (Config != null)
                _secChannelGetter = () => Config.ChannelsConfig.GetChannel(channelId);

            return GetRealTimeCameraChannel();
        }

        public ServerSettings ServerSettings
        {
            get { throw new NotImplementedException(); }
        }

        public IArchiveReader GetArchiveReader()
        {
            throw new NotImplementedException();
        }

        public void SetNewServerSettings(ServerSettings settings)
        {
            throw new NotImplementedException();
        }

        public Guid ServerId
        {
            get { throw new NotImplementedException(); }
        }

        public ServerStates ServerState
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsApplyingSingleServerConfig
        {
            get { throw new NotImplementedException(); }
        }

        public string ServerArchiveProblemsDescription
        {
            get { throw new NotImplementedException(); }
        }

        public string ServerStateDescription
        {
            get { throw new NotImplementedException(); }
        }

        public IncorrectConfigProblem IncorrectConfigProblem
        {
            get { throw new NotImplementedException(); }
        }

        public SubSystemStates SubSystemStates
        {
            get { throw new NotImplementedException(); }
        }

        public ServerProblems ServerProblem
        {
            get { throw new NotImplementedException(); }
        }

        public DateTime InitTime
        {
            get { throw new NotImplementedException(); }
        }
       
        public void ResetInitCounter()
        {
            throw new NotImplementedException();
        }

        public void SetNewCommonConfig(CommonConfig newCommonConfig)
        {
            throw new NotImplementedException();
        }

        public bool TryLockUpdateConfig()
        {
            throw new NotImplementedException();
        }

        public void UnlockUpdateConfig()
        {
            throw new NotImplementedException();
        }

        public ServerStateSaveable TryLockServerState(ServerStateAccess access)
        {
            throw new NotImplementedException();
        }

        public void UnlockServerState()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Assigned from outside; when non-null, it is where GetClientRealTimeCameraChannel(Guid)
        /// looks channels up by id.
        /// </summary>
        public CommonConfig Config { get; set; }

        public object GrdHandle
        {
            get { throw new NotImplementedException(); }
        }

        public object HaspObject
        {
            get { throw new NotImplementedException(); }
        }

        public object Analysers
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public object ProcessPluginCommand(Guid channelId, int clientId, Guid pluginId, object cmdObj)
        {
            throw new NotImplementedException();
        }

        public LicParams LicenseParameters
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public LicParams UsedLicenses
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public List<DriveHardwareSmartInfo> HardDrivesSMART
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsReplicationServer
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public ReplicationInfo GetReplicationInfo()
        {
            throw new NotImplementedException();
        }

        public bool IsEnableManualReplication
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IGatewayController GetGatewayController()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the same object for the builder's whole lifetime, created once at construction.
        /// </summary>
        public object ConfLocker { get { return _confLocker; } }

        public byte[] K2Array
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public object MulticastServer
        {
            get { throw new NotImplementedException(); }
        }

        public List<ISubsystem> Subsystems
        {
            get { throw new NotImplementedException(); }
        }

        public void DistributeCoreEvent(CoreEvent coreEvent)
        {
            throw new NotImplementedException();
        }

        public IRealTimeSystemEventsChannel ServerRealTimeSystemEventsChannel
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Server lookup by id goes through the client path, so it also replaces the getter when
        /// Config is set.
        /// </summary>
        public RealTimeCameraChannel GetServerRealTimeCameraChannel(Guid channelId)
        {
            return GetClientRealTimeCameraChannel(channelId);
        }

        /// <summary>
        /// channelId and user are not used; this returns whatever the current getter resolves, as
        /// does the numbered server overload below.
        /// </summary>
        public RealTimeCameraChannel GetClientRealTimeCameraChannel(Guid channelId, User user)
        {
            return GetRealTimeCameraChannel();
        }

        public RealTimeCameraChannel GetServerRealTimeCameraChannel(Guid channelId, int num)
        {
            return GetRealTimeCameraChannel();
        }

        public Dictionary<Guid, RealTimeCameraChannel> GetServerRealtimeCameraChannels()
        {
            // Refreshes the cache first; if the getter yields null, the dictionary still holds the
            // previously cached channel, or the initial one before any build.
            GetRealTimeCameraChannel();
            return new Dictionary<Guid, RealTimeCameraChannel>()
            {
                { _rtChannel.ChannelId, _rtChannel }
            };
        }

        public bool IsMyChannel(Guid chId)
        {
            throw new NotImplementedException();
        }

        public bool IsReservingChannel(Guid chId)
        {
            throw new NotImplementedException();
        }

        public int[] K2Arr1
        {
            get { throw new NotImplementedException(); }
        }
        public int[] K2Arr2
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsReservedModeActivated
        {
            get { throw new NotImplementedException(); }
        }

        public IArchiveEventsReader GetArchiveEventsReader()
        {
            throw new NotImplementedException();
        }

        public IArchiveFramesReceiver AcquireArchiveFramesReceiver(ArchiveFramesReceiverParams receiverParams,
            IFramesDistributor framesDistributor, int maxBufferedVideoFrames, User user = null)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
