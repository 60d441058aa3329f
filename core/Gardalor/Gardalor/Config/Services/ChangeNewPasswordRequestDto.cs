namespace Gardalor.Config.Services
{
    /// <summary>The body of a service's change-password request.</summary>
    public class ChangeNewPasswordRequestDto
    {
        public string NewPassword { get; set; }
    }
}
