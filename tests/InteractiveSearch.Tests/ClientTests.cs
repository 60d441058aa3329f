using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.VideoAnalysts;
using CommonTools.DetectionAndTracking;
using GUISDK;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Events.StatusEvents;
using Moq;
using Xunit;

namespace InteractiveSearch.Tests
{
    public class ClientTests
    {
        [Fact]
        public void ClientPluginRegistersTheSettingsDialogAndTheWarningOverlayForItsAnalyst()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(StatusWarningViewModel).Assembly });

            Type client = host.AnalystClients.Single();
            Assert.Equal("InteractiveSearchAnalystClient", client.Name);
            Assert.Equal(new[] { client.GUID }, host.RTVisualizers.Single(v => v.Key.Name == "ResultVisualizer").Value);
        }

        [Fact]
        public void StatusWarningsNameEachProblemOnceInAFixedOrder()
        {
            var warnings = new StatusWarningViewModel();
            warnings.HandleStatusEvent(new GpuNotWorkingEvent());
            string gpuOnly = warnings.WarningText;
            warnings.HandleStatusEvent(new ModuleNotInstalledEvent());
            warnings.HandleStatusEvent(new GpuNotWorkingEvent());

            Assert.Equal(Environment.NewLine + Strings.FaceRecognitionPluginTables.Visualiser.GpuErrorHeader, gpuOnly);
            Assert.Equal(Strings.PluginsTables.Main.NeuroLibFull + gpuOnly, warnings.WarningText);
        }

        [Fact]
        public void ChannelSettingsDialogEditsACopyKeepsOneKindOfObjectAndTellsMissingModules()
        {
            var stored = new InteractiveSearchChannelSettings(new Rect(0.1, 0.1, 0.02, 0.02), new Rect(0.1, 0.1, 0.8, 0.8), new ZoneBase(new byte[3, 4]), false, DetectionClasses.Vehicle);
            var host = new Mock<ISettingsHost>();
            host.Setup(h => h.GetAdditionalInfoFromServer(null)).Returns(false);
            var user = new Mock<IUserInteractiveService>();
            var vm = new InteractiveSearchChannelSettingsVm(Guid.NewGuid(), host.Object, stored);
            FieldInjector.Inject(vm, Mock.Of<IServiceLocator>(l => l.GetService(typeof(IUserInteractiveService)) == user.Object));

            Assert.True(SpinWait.SpinUntil(() => vm.IsErrorOccured && !string.IsNullOrEmpty(vm.ErrorMessage), 5000));
            Assert.Equal(Strings.PluginsTables.Main.NeuroLibFull, vm.ErrorMessage);
            vm.UseVehicleDetection = false;
            Assert.Equal(DetectionClasses.Vehicle, vm.ObjectClasses);
            vm.IsIndexerEnabled = true;
            Assert.Equal(DetectionClasses.MotionsAndCars, vm.ObjectClasses);
            vm.MaxObjWidth = 0.5f;
            Assert.Equal(string.Format(Strings.Configurator.ChannelSettingsEditor.MaxWidthFrame, 50), vm.MaxObjWidthText);

            Assert.False(vm.ProcessOkAsync().Result);
            user.Verify(u => u.ShowInfo(Strings.Plugins.ShelfFullness.SettingsNotSetError));
            vm.ZoneEditorVm.SetCell(1, 2, true);
            Assert.True(vm.ProcessOkAsync().Result);
            InteractiveSearchChannelSettings edited = vm.GetSettings();
            Assert.Equal(0.5f, edited.MaxObjWidth);
            Assert.Equal(0.8f, stored.MaxObjWidth);
            Assert.True(stored.DetectionZone.IsMapEmpty());
            Assert.Equal(DetectionAndTrackingOptions.AdvancedMotionTracker | DetectionAndTrackingOptions.FaceDetectionAndRecognition | DetectionAndTrackingOptions.FaceDetection
                         | DetectionAndTrackingOptions.AdvancedPeopleTracker | DetectionAndTrackingOptions.AutoDetectionRecognize | DetectionAndTrackingOptions.AdvancedCarTracker,
                edited.GetDetectionAndTrackingOptions);

            var unreachable = new Mock<ISettingsHost>();
            unreachable.SetupGet(h => h.ServerUrl).Returns("http://127.0.0.1:1/");
            var offline = new InteractiveSearchChannelSettingsVm(Guid.NewGuid(), unreachable.Object, null);
            Assert.True(SpinWait.SpinUntil(() => offline.IsErrorOccured && !string.IsNullOrEmpty(offline.ErrorMessage), 5000));
            Assert.Equal(Strings.PluginsTables.Main.ServerConnectionError + " http://127.0.0.1:1/", offline.ErrorMessage);
        }
    }
}
