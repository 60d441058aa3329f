using PlateRecognition.Client.CarDatabase;
using Xunit;

namespace PlateRecognition.Client.Tests
{
    public class ClientPluginTests
    {
        private readonly PlateSystem _system = new PlateSystem();

        [Fact]
        public void TheDatabaseEntryIsShownOnlyWithTheEnginesChannelsAndTheDatabaseRight()
        {
            var entry = new VitCarDatabaseToolPanelButton();
            Assert.True(entry.HasActivePlugins(_system.ToolSet));

            _system.Rights.Setup(r => r.CanUseDatabase).Returns(false);

            Assert.False(entry.HasActivePlugins(_system.ToolSet));
        }
    }
}
