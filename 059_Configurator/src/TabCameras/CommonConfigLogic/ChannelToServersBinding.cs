/*
 * Binds a channel to general, reserving, replication and video-analytics servers in a shared
 * CommonConfig. The abstract base holds a nullable server id for each role, along with the bind
 * and detach steps, and subclasses decide when a setter triggers binding. To bind a role, the
 * channel is first unbound from that role if it has a ChannelsBindings entry; otherwise an empty
 * ChannelBindings entry is added. It is then bound to the stored id. OneChannelToServersBinding
 * binds its own channel on every setter call.
 */
using Gardalor.Config;
using static Gardalor.PlatformDependent.PlatformInfo;
using Configurator.Common;
using System;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal abstract class ChannelToServersBinding : IChannelToServersBinding
	{
		/// <summary>
		/// Shared configuration holding the ChannelsBindings map that every bind and detach edits.
		/// </summary>
		private readonly Gardalor.Config.CommonConfig _commonConfig;

		private readonly Guid _channelId;

		/// <summary>
		/// Per-role server ids written by subclass setters; while a role's id is null, every bind
		/// and detach for that role does nothing.
		/// </summary>
		protected Guid? _generalServerId;

		protected Guid? _reservingServerId;

		protected Guid? _replicationServerId;

		protected Guid? _videoAnalyticsServerId;

		public abstract Guid? GeneralServerId { get; set; }

        public abstract Guid? ReservingServerId { get; set; }

        public abstract Guid? ReplicationServerId { get; set; }

        public abstract Guid? VideoAnalyticsServerId { get; set; }

        public abstract int GetCountOfChannelsWithEnabledServer();

        public abstract int GetCountOfChannelsWithEnabledReservedServer();

        public abstract int GetCountOfChannelsWithEnabledVideoAnalyticsServer();

        public abstract int GetCountOfChannelsWithEnabledReplicationServer();

        protected ChannelToServersBinding(Gardalor.Config.CommonConfig commonConfig, Guid channelId)
		{
			_commonConfig = commonConfig;
			_channelId = channelId;
		}

		public PlatformOperatingSystem GeneralServerOperatingSystem { get; set; }

		public PlatformOperatingSystem VideoAnalyticsServerOperatingSystem { get; set; }

		/// <summary>
		/// The default argument is Guid.Empty, which selects the constructor's channel; any other
		/// value binds that channel instead, using this object's server id.
		/// </summary>
		public void BindChannelToGeneralServer(Guid channelId = new Guid())
		{
			// With no stored id the method returns before touching the config, so setting a role
			// to null leaves the existing binding in place.
			if (!_generalServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			// A channel that already has an entry is unbound from this role first; a channel with
			// no entry gets an empty one before the bind call.
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromServer(secChannelId);
			else
				_commonConfig.ChannelsBindings.Add(secChannelId, new ChannelBindings());

			_commonConfig.BindChannelToServer(secChannelId, _generalServerId.Value);
		}

		public void BindChannelToReservingServer(Guid channelId = new Guid())
		{
			if (!_reservingServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromReservedServer(secChannelId);
			else
				_commonConfig.ChannelsBindings.Add(secChannelId, new ChannelBindings());

			_commonConfig.BindChannelToReservedServer(secChannelId, _reservingServerId.Value);
		}

		public void BindChannelToVideoAnalyticsServer(Guid channelId = new Guid())
		{
			if (!_videoAnalyticsServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
                _commonConfig.UnbindChannelFromVideoAnalyticsServer(secChannelId);
			else
				_commonConfig.ChannelsBindings.Add(secChannelId, new ChannelBindings());

			_commonConfig.BindChannelToVideoAnalyticsServer(secChannelId, _videoAnalyticsServerId.Value);
		}

		public void BindChannelToReplicationServer(Guid channelId = new Guid())
		{
			if (!_replicationServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
                _commonConfig.UnbindChannelFromReplicationServer(secChannelId);
			else
				_commonConfig.ChannelsBindings.Add(secChannelId, new ChannelBindings());

			_commonConfig.BindChannelToReplicationServer(secChannelId, _replicationServerId.Value);
		}

		/// <summary>
		/// Here channelId has no default, though Guid.Empty still selects the constructor's
		/// channel. Detaching needs a stored id for the role but does not use its value, and a
		/// channel without an entry is left alone.
		/// </summary>
		public void DetachChannelFromGeneralServer(Guid channelId)
		{
			if (!_generalServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromServer(secChannelId);
		}

		public void DetachChannelFromReservingServer(Guid channelId)
		{
			if (!_reservingServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromReservedServer(secChannelId);
		}

		public void DetachChannelFromVideoAnalyticsServer(Guid channelId)
		{
			if (!_videoAnalyticsServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromVideoAnalyticsServer(secChannelId);
		}

		public void DetachChannelFromReplicationServer(Guid channelId)
		{
			if (!_replicationServerId.HasValue) return;

			var secChannelId = channelId == Guid.Empty ? _channelId : channelId;
			if (IsChannelBoundToServers(secChannelId))
				_commonConfig.UnbindChannelFromReplicationServer(secChannelId);
		}

		/// <summary>
		/// An entry counts as bound whatever roles it holds.
		/// </summary>
		private bool IsChannelBoundToServers(Guid channelId) => _commonConfig.ChannelsBindings.ContainsKey(channelId);
	}

	internal partial class OneChannelToServersBinding : ChannelToServersBinding
	{
        public OneChannelToServersBinding(CommonConfig commonConfig, Guid channelId)
			: base(commonConfig, channelId)
		{
		}

		/// <summary>
		/// A value is stored and bound at once; for null the bind returns early, so the previous
		/// binding stays in the config.
		/// </summary>
		public override Guid? GeneralServerId
		{
			get => _generalServerId;
			set
			{
				_generalServerId = value;
				BindChannelToGeneralServer();
			}
		}

		public override Guid? ReservingServerId
		{
			get => _reservingServerId;
			set
			{
				_reservingServerId = value;
				BindChannelToReservingServer();
			}
		}

		public override Guid? VideoAnalyticsServerId
		{
			get => _videoAnalyticsServerId;
			set
			{
				_videoAnalyticsServerId = value;
				BindChannelToVideoAnalyticsServer();
			}
		}

		public override Guid? ReplicationServerId
		{
			get => _replicationServerId;
			set
			{
				_replicationServerId = value;
				BindChannelToReplicationServer();
			}
		}
    

        // One channel: each count is 1 when it has a server of that role, else 0.
        public override int GetCountOfChannelsWithEnabledServer() => _generalServerId.HasValue && _generalServerId.Value != Guid.Empty ? 1 : 0;

        /// <summary>
        /// Guid.Empty counts as no server, so an id set to Guid.Empty counts 0 even though the
        /// setter bound it.
        /// </summary>
        public override int GetCountOfChannelsWithEnabledReservedServer() => _reservingServerId.HasValue && _reservingServerId.Value != Guid.Empty ? 1 : 0;

        public override int GetCountOfChannelsWithEnabledVideoAnalyticsServer() => _videoAnalyticsServerId.HasValue && _videoAnalyticsServerId.Value != Guid.Empty ? 1 : 0;

        public override int GetCountOfChannelsWithEnabledReplicationServer() => _replicationServerId.HasValue && _replicationServerId.Value != Guid.Empty ? 1 : 0;
}
}
