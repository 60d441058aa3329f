using System;
using System.Linq;
using Andromeda;
using Gardalor;
using Gardalor.Action_;
using Xunit;

namespace Andromeda.Tests
{
    public class AndromedaTests
    {
        [Fact]
        public void ThePluginsActionIsAmongTheActionsScenariosOfferAndIsReadyToRun()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(AndromedaPlugin).Assembly });
            Assert.Equal(new[] { typeof(AndromedaExternalAction) }, host.ExternalActions);

            ActionDescription description = EventAndActionDescriptionsProvider.Instance.ServerActionTypes[typeof(AndromedaExternalAction).GUID];
            Assert.Equal("Andromeda action", description.Name);
            Assert.True(description.IsUsedInScenarios);
            var action = (ExternalAction)Activator.CreateInstance(description.ActionType);
            Assert.True(action.IsConfigurated);
        }
    }
}
