using System.Net;
using System.Net.Sockets;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.MotionDetection;
using Configurator.TabCameras.CommonConfigLogic;
using Gardalor.Config;
using GUISDK;
using Moq;
using Xunit;

/// <summary>The rules the configurator checks the entered server and monitoring addresses with.</summary>
public class SettingsValidatorTests
{
    private static ValidationStatus Check<T>(GUISDK.Validators.ObjectValidator<T> validator, T value)
    {
        GUISDK.Validators.ValidationResult result = null;
        validator.ValidationStatusChanged += changed => result = changed;
        validator.UpdateValidationObject(value);
        return result.Status;
    }

    [Fact]
    public void ServerAddressMustNameAHost()
    {
        Assert.Equal(ValidationStatus.OK, Check(new UrlValidator(), "10.0.0.1:8080"));
        Assert.Equal(ValidationStatus.OK, Check(new UrlValidator(), "http://server.site:80"));
        Assert.Equal(ValidationStatus.Error, Check(new UrlValidator(), "not an address"));
    }

    [Fact]
    public void MonitoringAddressWarnsWhileNothingAnswersOnItsPort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        try
        {
            Assert.Equal(ValidationStatus.OK, Check(new MonitoringAddressValidator(), new MonitoringInfo { MonitoringUrl = "http://127.0.0.1:" + port }));
        }
        finally
        {
            listener.Stop();
        }
        Assert.Equal(ValidationStatus.Warning, Check(new MonitoringAddressValidator(), new MonitoringInfo { MonitoringUrl = "http://127.0.0.1:" + port }));
        Assert.Equal(ValidationStatus.Warning, Check(new MonitoringAddressValidator(), new MonitoringInfo { MonitoringUrl = " " }));
    }

    [Fact]
    public void ChannelWhoseTestStatusIsLeftUnsetIsNotTakenForTested()
    {
        Assert.Equal(ValidationStatus.Error, Check(new Configurator.SettingsValidator.Connection.ChannelTestValidator(), default(Configurator.TabCameras.TestConnection.ChannelConnectionTestStatus)));
    }

    [Fact]
    public void GroupRateWithIFramesOnlyCountsTheChannelsUsingIFramesOnly()
    {
        var settings = new Mock<IChannelMotionDetectionSettings>();
        settings.Setup(s => s.AnalyzeTemp).Returns(5);
        settings.Setup(s => s.IsUsingOnlyIFrameActive).Returns(true);
        var validator = new AnalyseTempValidator(settings.Object, true);
        GUISDK.Validators.ValidationResult result = null;
        validator.ValidationStatusChanged += changed => result = changed;

        validator.UpdateValidationObject();

        Assert.IsType<ApplyingMultiChannelsValidationResult>(result);
        settings.Verify(s => s.GetCountOfChannelsWithUsingOnlyIFrameIsActive(), Times.Once());
        settings.Verify(s => s.GetCountOfChannelsWithUsingOptimizedAnalyzeTemp(), Times.Never());
    }
}
