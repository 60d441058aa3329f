namespace Gardalor.GUI.Mail
{
    /// <summary>Checks the form of an e-mail address.</summary>
    public interface IEmailValidator
    {
        bool IsValidEmail(string email);
    }
}
