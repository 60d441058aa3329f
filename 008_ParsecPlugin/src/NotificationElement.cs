using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// The Source or Data of a notification's message: its named simple items.
/// </summary>
public class NotificationElement
{
    [XmlElement(ElementName = "SimpleItem")]
    public List<SimpleItem> SimpleItems { get; set; } = new List<SimpleItem>();

    /// <summary>The value of the item of this name; null when there is none.</summary>
    public string GetValue(string name)
    {
        return SimpleItems.FirstOrDefault(item => item.Name == name)?.Value;
    }
}

public class SimpleItem
{
    [XmlAttribute(AttributeName = "Name")]
    public string Name { get; set; }

    [XmlAttribute(AttributeName = "Value")]
    public string Value { get; set; }
}
