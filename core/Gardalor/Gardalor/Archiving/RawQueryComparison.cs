using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// One condition of an archive query: the saved field (its order number in the event type),
    /// how it is compared and the value.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawQueryComparison
    {
        public RawQueryComparison(int field, ArchiveDbDataComparisonTypes comparisonType, object value)
        {
            Field = field;
            ComparisonType = comparisonType;
            Value = value;
        }

        public int Field { get; }

        public ArchiveDbDataComparisonTypes ComparisonType { get; }

        public object Value { get; }

        /// <summary>
        /// Whether the event's field meets the condition. Field and value are compared as text (an enum
        /// as its number): Equal ignoring case, Like with % for any text and _ for one character, Contain
        /// as a part of the field, GreaterOrEqual and LessOrEqual as numbers. An event without the field does not meet it.
        /// </summary>
        public bool IsMatch(RawEvent rawEvent)
        {
            EventFieldDescription field;
            if (!new EventDescription(rawEvent.GetType()).FieldsDescription.TryGetValue(EventDescription.CommonFieldsCount + Field, out field))
            {
                return false;
            }
            string text = AsText(field.FieldInfo.GetValue(rawEvent));
            string wanted = AsText(Value);
            switch (ComparisonType)
            {
                case ArchiveDbDataComparisonTypes.Like:
                    string pattern = "^" + Regex.Escape(wanted).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                case ArchiveDbDataComparisonTypes.Contain:
                    return text.Contains(wanted);
                case ArchiveDbDataComparisonTypes.GreaterOrEqual:
                    return Convert.ToDouble(field.FieldInfo.GetValue(rawEvent), CultureInfo.InvariantCulture) >= Convert.ToDouble(Value, CultureInfo.InvariantCulture);
                case ArchiveDbDataComparisonTypes.LessOrEqual:
                    return Convert.ToDouble(field.FieldInfo.GetValue(rawEvent), CultureInfo.InvariantCulture) <= Convert.ToDouble(Value, CultureInfo.InvariantCulture);
                default:
                    return string.Equals(text, wanted, StringComparison.OrdinalIgnoreCase);
            }
        }

        private static string AsText(object value)
        {
            var chars = value as char[];
            if (chars != null)
            {
                return new string(chars);
            }
            return value is Enum ? Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
