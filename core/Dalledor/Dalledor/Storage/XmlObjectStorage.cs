using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Dalledor.Storage
{
    /// <summary>
    /// The storage over an XML element: objects are elements, attributes are XML attributes,
    /// values are written in the invariant culture.
    /// </summary>
    public sealed class XmlObjectStorage : IObjectStorageReader, IObjectStorageWriter
    {
        private const string DefaultValueAttribute = "Value";

        public XmlObjectStorage(XElement element)
        {
            Element = element ?? throw new ArgumentNullException(nameof(element));
        }

        public XElement Element { get; }

        public string Name => Element.Name.LocalName;

        public IObjectStorageReader TryGetChildStorage(string name)
        {
            var child = Element.Element(name);
            return child == null ? null : new XmlObjectStorage(child);
        }

        public IEnumerable<IObjectStorageReader> GetChildStorages()
        {
            return Element.Elements().Select(e => (IObjectStorageReader)new XmlObjectStorage(e)).ToList();
        }

        public T ReadAttribute<T>(string name)
        {
            var attribute = Element.Attribute(name);
            if (attribute == null)
                throw new KeyNotFoundException($"Attribute '{name}' is absent in '{Name}'.");
            return Parse<T>(attribute.Value);
        }

        public T TryReadAttribute<T>(string name, T defaultValue)
        {
            var attribute = Element.Attribute(name);
            if (attribute == null)
                return defaultValue;
            try
            {
                return Parse<T>(attribute.Value);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                return defaultValue;
            }
        }

        public T TryReadParameter<T>(string name, T defaultValue)
        {
            return TryReadParameter(name, DefaultValueAttribute, defaultValue);
        }

        public T TryReadParameter<T>(string name, string attributeName, T defaultValue)
        {
            var child = TryGetChildStorage(name);
            return child == null ? defaultValue : child.TryReadAttribute(attributeName, defaultValue);
        }

        public void WriteAttribute<T>(string name, T value)
        {
            Element.SetAttributeValue(name, Format(value));
        }

        public void WriteParameter<T>(string name, T value)
        {
            WriteParameter(name, DefaultValueAttribute, value);
        }

        public void WriteParameter<T>(string name, string attributeName, T value)
        {
            var child = Element.Element(name);
            if (child == null)
                Element.Add(child = new XElement(name));
            child.SetAttributeValue(attributeName, Format(value));
        }

        public IObjectStorageWriter BeginChildObject(string name)
        {
            var child = new XElement(name);
            Element.Add(child);
            return new XmlObjectStorage(child);
        }

        public void EndChildObject(IObjectStorageWriter child)
        {
        }

        public void WriteCollection<T>(string storageName, string itemName, IEnumerable<T> items, Action<IObjectStorageWriter, T> writeItem)
        {
            var collection = BeginChildObject(storageName);
            foreach (var item in items)
            {
                var itemWriter = collection.BeginChildObject(itemName);
                writeItem(itemWriter, item);
                collection.EndChildObject(itemWriter);
            }
            EndChildObject(collection);
        }

        private static string Format<T>(T value)
        {
            if (value == null)
                return string.Empty;
            if (value is IFormattable formattable)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        private static T Parse<T>(string text)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string))
                return (T)(object)text;
            if (type.IsEnum)
                return (T)Enum.Parse(type, text, true);
            if (type == typeof(TimeSpan))
                return (T)(object)TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(char))
                return (T)(object)char.Parse(text);
            return (T)TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
