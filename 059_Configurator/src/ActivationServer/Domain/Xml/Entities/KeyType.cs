/*
 * Two key kinds, each tagged with a Description attribute giving a short display label.
 */
using System.ComponentModel;

namespace ActivationServer.Domain.Xml.Entities
{
    public enum KeyType
    {
        [Description("USB")]
        Hardware = 0,
        [Description("Soft")]
        Software = 1
    }
}
