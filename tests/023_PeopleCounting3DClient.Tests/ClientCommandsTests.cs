using System;
using System.Collections.Generic;
using Gardalor;
using Moq;
using PeopleCounting3D.Client;
using PeopleCounting3D.Client.GUI;
using PeopleCounting3D.Common;
using PeopleCounting3D.Common.Commands;
using Xunit;

namespace PeopleCounting3D.Client.Tests
{
    public class ClientCommandsTests
    {
        private static readonly Guid AnalystId = new Guid("19E81851-F745-4F71-AE70-1D4B7BC3900B");

        [Fact]
        public void TheOverlaysRequestsGoToItsChannelsAnalyst()
        {
            var channel = Guid.NewGuid();
            var sent = new List<object>();
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.SendChannelsCommand(AnalystId, It.Is<List<Guid>>(ids => ids.Count == 1 && ids[0] == channel), It.IsAny<object>()))
                   .Callback<Guid, List<Guid>, object>((id, ids, command) => sent.Add(command));
            var handler = new VisualizerCommandHandler(AnalystId);
            handler.Initialize(toolSet.Object, channel);

            handler.RequestInitialCounterValues();
            handler.RequestLineCoordinates();
            handler.SendEnableDepthMapCommand(DepthMapType.Cut);
            handler.SendDebugStatusCommand(false);

            Assert.IsType<SendCountersCommand>(sent[0]);
            Assert.IsType<SendLineCoordinatesCommand>(sent[1]);
            Assert.Equal(DepthMapType.Cut, Assert.IsType<EnableDepthMapCommand>(sent[2]).DepthMapType);
            Assert.False(Assert.IsType<ChangeDebugStatusCommand>(sent[3]).IsDebugEnabled);
        }

        [Fact]
        public void TheDebugMenusButtonsCallWhatTheOverlayWiredAndNothingWhenUnwired()
        {
            var menu = new DebugMenuViewModel();
            menu.StopDebugCommand.Execute(null);
            menu.StartDepthMapRecieveCommand.Execute(null);

            int stops = 0, starts = 0;
            menu.DisableDebug += () => stops++;
            menu.StartDepthMapReceive += () => starts++;
            menu.StopDebugCommand.Execute(null);
            menu.StartDepthMapRecieveCommand.Execute(null);

            Assert.Equal(1, stops);
            Assert.Equal(1, starts);
        }
    }
}
