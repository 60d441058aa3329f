/// <summary>The joysticks.</summary>
public class PrimaryInputControllerService : HidControllerService
{
    public PrimaryInputControllerService()
        : base(RawInput.HidUsage.Joystick)
    {
    }
}
