using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The push service's list of the device tokens it no longer delivers to, as XML:
/// &lt;InactiveDeviceList&gt;&lt;Token&gt;...&lt;/Token&gt;...&lt;/InactiveDeviceList&gt;.
/// </summary>
[XmlRoot("InactiveDeviceList")]
public class InactiveDeviceList
{
    [XmlElement("Token")]
    public List<string> Tokens { get; set; } = new List<string>();

    public List<string> GetTokens()
    {
        return Tokens;
    }
}
