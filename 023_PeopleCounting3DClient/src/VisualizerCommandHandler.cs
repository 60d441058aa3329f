/*
 * Sends plugin commands to one channel of the analyst plugin. Each method builds a command object
 * and passes it, with the analyst id and a one-element channel list, to SendChannelsCommand.
 * Initialize must run before any send, because it supplies the toolset and channel. The counter,
 * line and debug-status requests are marked done by Visualizer only when the matching events come
 * back.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.GUI;
using PeopleCounting3D.Common;
using PeopleCounting3D.Common.Commands;

namespace PeopleCounting3D.Client
{
	internal sealed class VisualizerCommandHandler
	{
		/// <summary>
		/// The analyst id is fixed at construction; the toolset and channel are set later by
		/// Initialize.
		/// </summary>
		private readonly Guid _analystId;
		private IPluginClientToolSet _pluginToolSet;
		private Guid _channelId;

		public VisualizerCommandHandler(Guid analystId)
		{
			_analystId = analystId;
		}

		public void Initialize(IPluginClientToolSet pluginToolSet, Guid channeld)
		{
			_pluginToolSet = pluginToolSet;
			_channelId = channeld;
		}

		public void RequestLineCoordinates()
		{
			var cmd = new SendLineCoordinatesCommand();
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() {_channelId}, cmd);
		}

		public void RequestInitialCounterValues()
		{
			var cmd = new SendCountersCommand();
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() {_channelId}, cmd);
		}

		public void RequestDebugStatus()
		{
			var cmd = new SendDebugStatusCommand();
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() {_channelId}, cmd);
		}

		public void SendEnableVisualsCommand()
		{
			var cmd = new EnableVisualsCommand();
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() { _channelId }, cmd);
		}

		public void SendEnableDepthMapCommand(DepthMapType depthMapType)
		{
			// The type is Cut or Raw, depending on the debug menu's cut-map option.
			var cmd = new EnableDepthMapCommand(depthMapType);
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() { _channelId }, cmd);
		}

		public void SendDebugStatusCommand(bool isDebugEnabled)
		{
			// Visualizer passes true after the ten-click gesture and false from the debug menu.
			var cmd = new ChangeDebugStatusCommand(isDebugEnabled);
			_pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>() { _channelId }, cmd);
		}
	}
}
