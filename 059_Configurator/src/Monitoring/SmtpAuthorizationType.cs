/*
 * Selects the SMTP authorization kind: Google, Yandex or another server.
 */
namespace Configurator.Monitoring
{
    public enum SmtpAuthorizationType
    {
        Google,
        Yandex,
        Other
    }
}
