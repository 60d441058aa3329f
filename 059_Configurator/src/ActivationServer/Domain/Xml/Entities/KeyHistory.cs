/*
 * Pairs a key type with its events and serializes as a KeyHistory root whose History element wraps
 * one Event element per array item.
 */
using System.Xml.Serialization;
using ActivationServer.Domain.Xml.Entities.Events;

namespace ActivationServer.Domain.Xml.Entities
{
    [XmlRoot("KeyHistory")]
    public class KeyHistory
    {
        public KeyType KeyType { get; set; }

        [XmlArray("History")]
        [XmlArrayItem("Event")]
        public Event[] History { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before filling
        /// properties.
        /// </summary>
        public KeyHistory()
        {
        }

        public KeyHistory(KeyType keyType, Event[] events )
        {
            KeyType = keyType;
            History = events;
        }
    }
}
