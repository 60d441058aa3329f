using Gardalor.Action_;
using Gardalor.GUI.Action_;
using Xunit;

/// <summary>The settings panel of an action, as the scenario and schedule editors ask for it.</summary>
public class ActionSettingsControlFactoryTests
{
    private class DoorAction : IAction
    {
        public string Description => "door";
        public bool IsConfigurated => true;
        public bool IsChannelIndependent => true;
        public void Initialize(IActionHost actionHost) { }
    }

    private class FrontDoorAction : DoorAction { }

    private class UnknownAction : IAction
    {
        public string Description => "unknown";
        public bool IsConfigurated => true;
        public bool IsChannelIndependent => true;
        public void Initialize(IActionHost actionHost) { }
    }

    [RegisterSettingsControl(typeof(DoorAction))]
    private class DoorPanel
    {
        public object DataContext { get; set; }
    }

    [Fact]
    public void PanelIsFoundByTheActionTypeOrItsBaseAndAnActionWithoutOneThrows()
    {
        var factory = new ActionSettingsControlFactory();

        var door = new DoorAction();
        var frontDoor = new FrontDoorAction();

        Assert.Same(door, Assert.IsType<DoorPanel>(factory.CreateSettingsControlFor(door)).DataContext);
        Assert.Same(frontDoor, Assert.IsType<DoorPanel>(factory.CreateSettingsControlFor(frontDoor)).DataContext);
        Assert.Throws<SettingsControlNotFoundException>(() => factory.CreateSettingsControlFor(new UnknownAction()));
    }
}
