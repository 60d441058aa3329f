/// <summary>The gamepads.</summary>
public class SecondaryInputControllerService : HidControllerService
{
    public SecondaryInputControllerService()
        : base(RawInput.HidUsage.Gamepad)
    {
    }
}
