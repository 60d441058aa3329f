using System;
using System.Linq;
using System.Reflection;
using Gardalor.Archiving;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// One field of an event type, with what its attributes say of it: its name on screen, the enum
    /// describing its values and the video analyst whose zones it names.
    /// </summary>
    public class EventFieldDescription
    {
        public EventFieldDescription(FieldInfo fieldInfo)
        {
            FieldInfo = fieldInfo;
        }

        public FieldInfo FieldInfo { get; }

        public string Name
        {
            get { return FieldInfo.Name; }
        }

        /// <summary>The field's name on screen (its localized name key translated); null for a field shown to no one.</summary>
        public string GUIName
        {
            get
            {
                var localizedName = FieldInfo.GetCustomAttribute<EventFieldLocalizedNameAttribute>();
                return localizedName == null ? null : Localization.LocalizationManager.Instance.Translate(localizedName.Key);
            }
        }

        /// <summary>The field's type in the events archive, from its .NET type.</summary>
        public ArchiveDbDataType Type
        {
            get
            {
                Type fieldType = FieldInfo.FieldType;
                if (fieldType == typeof(bool)) return ArchiveDbDataType.Bool;
                if (fieldType == typeof(int) || fieldType.IsEnum) return ArchiveDbDataType.Int;
                if (fieldType == typeof(long)) return ArchiveDbDataType.Long;
                if (fieldType == typeof(double) || fieldType == typeof(float)) return ArchiveDbDataType.Double;
                if (fieldType == typeof(DateTime)) return ArchiveDbDataType.DateTime;
                if (fieldType == typeof(string)) return ArchiveDbDataType.String;
                if (fieldType == typeof(char[])) return ArchiveDbDataType.wch;
                if (fieldType == typeof(Guid)) return ArchiveDbDataType.Guid;
                if (fieldType == typeof(byte[])) return ArchiveDbDataType.Binary;
                return ArchiveDbDataType.Xml;
            }
        }

        /// <summary>The value a condition on the field starts with: the type's default, null for reference types.</summary>
        public object DefaultValue
        {
            get { return FieldInfo.FieldType.IsValueType ? Activator.CreateInstance(FieldInfo.FieldType) : null; }
        }

        /// <summary>The enum whose members describe the field's integer values; null for none.</summary>
        public Type EnumDescription
        {
            get { return FieldInfo.GetCustomAttribute<EventEnumDescriptionForIntFieldAttribute>()?.EnumType; }
        }

        /// <summary>The field's values can only be told equal or not: a flag, an id or a listed value.</summary>
        public bool OnlyExactEqualityComparer
        {
            get { return Type == ArchiveDbDataType.Bool || Type == ArchiveDbDataType.Guid || EnumDescription != null; }
        }

        /// <summary>The video analyst one of whose zones the field names; Guid.Empty for none.</summary>
        public Guid GuidDescriptionForVideoAnalystGuid
        {
            get { return FieldInfo.GetCustomAttribute<EventGuidDescriptionForVideoAnalystZonesAttribute>()?.AnalystId ?? Guid.Empty; }
        }

        /// <summary>The video analysts whose general zones the field holds.</summary>
        public Guid[] VideoAnalystIdWithGeneralZones
        {
            get { return FieldInfo.GetCustomAttributes<EventVideoAnalystGeneralZonesAttribute>().Select(attribute => attribute.AnalystId).ToArray(); }
        }
    }
}
