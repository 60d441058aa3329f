/*
 * Turns a raw event into a flat list of named, typed HTTP API parameters. Extract uses reflection
 * and keeps only the fields and properties marked with the HTTP API attributes.
 * ConstructDefaultDescriptions builds the fixed set of common parameters from the envelope.
 * ConstructCompatibilityDescription copies the plate text into a Numberplate parameter. The
 * serializer joins these lists, defaults first, and CalculateHttpEventDataType decides how each
 * value is later rendered. GetHttpEventAvailabilityModes separately maps an event's save mode to
 * the availability flags reported by the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gardalor.ClientServer.HttpApi;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

/// <summary>
/// Вспомогательный класс для извлечения описаний событий, доступных через HTTPAPI
/// </summary>
public class EventDescriptionBuilder
{
    private const string EVENT_ID_FIELD_NAME = "EventId";

    private const string TIMESTAMP_FIELD_NAME = "Timestamp";

    private const string BINARY_TIMESTAMP_FIELD_NAME = "BinaryTimestamp";

    private const string ZONED_TIMESTAMP_FIELD_NAME = "ZonedTimestamp";

    private const string EVENT_DESCRIPTION_NAME_FIELD_NAME = "EventDescription";

    /// <summary>
    /// The key is IsAlarmEvent, but its value is true only for the Latency category; see the last
    /// default parameters.
    /// </summary>
    private const string LATENCY_FIELD_NAME = "IsAlarmEvent";

    private const string CHANNEL_ID_FIELD_NAME = "ChannelId";

    private const string CHANNEL_NAME_FIELD_NAME = "ChannelName";

    private const string COMMENT_FIELD_NAME = "Comment";

    /// <summary>
    /// Matched as a case-insensitive substring of field description names, not as an exact name.
    /// </summary>
    private const string LICENCE_PLATE_TEXT_FIELD_NAME = "plateText";

    private const string OLD_NUMBERPLATE_FIELD_NAME = "Numberplate";

    /// <summary>
    /// Returns the marked fields first, then the marked properties. Members without the attribute
    /// are dropped as nulls, so an event with no marked members gives an empty list.
    /// </summary>
    public static ICollection<HttpEventParameter> Extract(RawEvent rawEvent)
    {
        var result = new List<HttpEventParameter>();

        var eventType = rawEvent.GetType();

        // Public and non-public instance fields are scanned, so private fields can be exported
        // too; static fields are not included.
        var fieldDescriptions =
            eventType.GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Select(eventField => ExtractFieldsInfos(rawEvent, eventField))
                .Where(eventFieldInfo => eventFieldInfo != null)
                .ToList();

        result.AddRange(fieldDescriptions);

        var propertyDescriptions =
            eventType.GetProperties(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(eventPropertyInfo => ExtractPropertiesInfos(rawEvent, eventPropertyInfo))
                .Where(eventPropertyInfo => eventPropertyInfo != null)
                .ToList();

        result.AddRange(propertyDescriptions);

        return result;
    }

    /// <summary>
    /// Passing true to GetCustomAttributes makes an attribute declared on a base type count as
    /// well.
    /// </summary>
    public static bool HasHttpApiAttribute(Type serializableType)
    {
        return
            serializableType.GetCustomAttributes(true)
                .OfType<EventIsUsedInHttpApiAttribute>()
                .Any();
    }

    /// <summary>
    /// Конструирует набор общих для любого ивента характеристик в единообразном виде
    /// </summary>
    public static ICollection<HttpEventParameter> ConstructDefaultDescriptions(
        EventEnvelope httpSerializableEvent,
        Guid eventId, Gardalor.Config.IChannelsConfigReader channelsConfigReader)
    {
        // Stays empty when the channel id is Guid.Empty or no config reader was given; only then
        // is the config lookup skipped.
        string channelName;
        if (httpSerializableEvent.ChannelId != Guid.Empty && channelsConfigReader != null)
        {
            channelName = channelsConfigReader.FindChannelConfig(httpSerializableEvent.ChannelId).ChDef.Name;
        }
        else
        {
            channelName = String.Empty;
        }

        // The same EventTime is published three ways: as formatted text, as a binary long, and as
        // zoned text.
        var timestampString = httpSerializableEvent.RawEvent.EventTime.ToString(DateFormats.TIMESTAMP_FORMAT);
        // ToBinary packs the ticks and the Kind into one long, which DateTime.FromBinary can turn
        // back into a DateTime.
        var binaryTimestamp = httpSerializableEvent.RawEvent.EventTime.ToBinary();

        // SpecifyKind relabels the time as Local without shifting its clock value, so the zoned
        // text keeps the same hour and minute as the plain timestamp.
        var zonedTimestamp =
            DateTime.SpecifyKind(httpSerializableEvent.RawEvent.EventTime, DateTimeKind.Local)
                .ToString(DateFormats.ZONED_TIMESTAMP_FORMAT);

        // The list always has exactly nine entries, in this order. The serializer relies on it
        // being non-empty when it places commas.
        return
            new List<HttpEventParameter>
            {
                new HttpEventParameter(EVENT_ID_FIELD_NAME, HttpEventDataType.Guid, eventId, null),

                new HttpEventParameter(TIMESTAMP_FIELD_NAME, HttpEventDataType.Primitive, timestampString, null),

                new HttpEventParameter(BINARY_TIMESTAMP_FIELD_NAME, HttpEventDataType.Primitive, binaryTimestamp, null),

                new HttpEventParameter(ZONED_TIMESTAMP_FIELD_NAME, HttpEventDataType.Primitive, zonedTimestamp, null),

                new HttpEventParameter(EVENT_DESCRIPTION_NAME_FIELD_NAME, HttpEventDataType.String,
                                                  httpSerializableEvent.EventDescription.GUIName, null),

                new HttpEventParameter(LATENCY_FIELD_NAME, HttpEventDataType.Primitive,
                                                  httpSerializableEvent.EventCategories == EventCategories.Latency, null),

                new HttpEventParameter(CHANNEL_ID_FIELD_NAME, HttpEventDataType.Guid,
                                                  httpSerializableEvent.ChannelId, null),

                new HttpEventParameter(CHANNEL_NAME_FIELD_NAME, HttpEventDataType.String, channelName, null),

                new HttpEventParameter(COMMENT_FIELD_NAME, HttpEventDataType.String,
                                                  httpSerializableEvent.RawEvent.Comment, null)
            };
    }

    /// <summary>
    /// Создаёт поле Numberplate из значения поля plateText для обратной совместимости
    /// </summary>
    public static HttpEventParameter ConstructCompatibilityDescription(
        RawEvent rawEvent, EventDescription eventDescription)
    {
        // Takes the first description whose name contains plateText, reads that member from the
        // raw event and builds a string from its char array. First throws if no description
        // matches.
        string numberplate = new String((Char[])eventDescription.FieldsDescription.Values.First(x => x.Name.IndexOf(
            LICENCE_PLATE_TEXT_FIELD_NAME, StringComparison.InvariantCultureIgnoreCase) != -1).FieldInfo.
            GetValue(rawEvent));

        return
            new HttpEventParameter(OLD_NUMBERPLATE_FIELD_NAME, HttpEventDataType.String, numberplate, null);
    }

    /// <summary>
    /// Returns null unless the field carries EventFieldIsUsedInHttpApiAttribute. A non-empty Name
    /// on that attribute replaces the field's own name in the output.
    /// </summary>
    static HttpEventParameter ExtractFieldsInfos(RawEvent rawEvent, FieldInfo eventField)
    {
        string httpEventFieldName = eventField.Name;
        // The value is read before the attribute check, so every instance field is read, even one
        // that ends up discarded.
        var fieldValue = eventField.GetValue(rawEvent);
        Type enumType = null;
        var isUsedThroughHttpApi = false;
        foreach (var fieldAttribute in eventField.GetCustomAttributes(true))
        {
            var attribute = fieldAttribute as EventFieldIsUsedInHttpApiAttribute;
            if (attribute != null)
            {
                isUsedThroughHttpApi = true;
                if (!String.IsNullOrEmpty(attribute.Name))
                {
                    httpEventFieldName = attribute.Name;
                }
            } else
            {
                // An int field tagged with an enum type is classified as EnumCollection rather
                // than Primitive, and the enum type travels with the parameter for later name
                // lookup.
                var intAttribute = fieldAttribute as EventEnumDescriptionForIntFieldAttribute;
                if (intAttribute != null)
                {
                    enumType = intAttribute.EnumType;
                }
            }
        }

        if (!isUsedThroughHttpApi)
        {
            return null;
        }


        var fieldValueType = CalculateHttpEventDataType(eventField.FieldType, enumType != null);

        return new HttpEventParameter(httpEventFieldName, fieldValueType, fieldValue, enumType);
    }

    /// <summary>
    /// Works like ExtractFieldsInfos but uses the property attribute and has no enum handling, so a
    /// property's enum flag is always false.
    /// </summary>
    static HttpEventParameter ExtractPropertiesInfos(RawEvent rawEvent, PropertyInfo propertyField)
    {
        string httpEventFieldName = propertyField.Name;
        var fieldValue = propertyField.GetValue(rawEvent, null);
        var isUsedThroughHttpApi = false;
        foreach (var fieldAttribute in propertyField.GetCustomAttributes(true))
        {
            var attribute = fieldAttribute as EventPropertyIsUsedInHttpApiAttribute;
            if (attribute != null)
            {
                isUsedThroughHttpApi = true;
                if (!String.IsNullOrEmpty(attribute.Name))
                {
                    httpEventFieldName = attribute.Name;
                }
            }
        }

        if (!isUsedThroughHttpApi)
        {
            return null;
        }

        var fieldValueType = CalculateHttpEventDataType(propertyField.PropertyType, false);

        return new HttpEventParameter(httpEventFieldName, fieldValueType, fieldValue, null);
    }

    /// <summary>
    /// The order of the checks matters. An int with an enum type fails the first test
    /// (isIntAvailableAsEnum) and reaches the last branch, giving EnumCollection, while a plain int
    /// gives Primitive. A List&lt;int&gt; without an enum type, or a long with one, matches nothing
    /// and stays Unknow.
    /// </summary>
    static HttpEventDataType CalculateHttpEventDataType(Type fieldType, bool isIntAvailableAsEnum)
    {
        var result = HttpEventDataType.Unknow;

        if (fieldType.IsPrimitive && !isIntAvailableAsEnum)
        {
            result = HttpEventDataType.Primitive;
        }
        else if (fieldType == typeof(DateTime))
        {
            result = HttpEventDataType.DateTime;
        }
        else if (fieldType == typeof(String))
        {
            result = HttpEventDataType.String;
        }
        else if (fieldType == typeof(Guid))
        {
            result = HttpEventDataType.Guid;
        }
        else if (fieldType == typeof(byte[]))
        {
            result = HttpEventDataType.Blob;
        }
        else if (fieldType == typeof(Char[]))
        {
            result = HttpEventDataType.VarChar;
        }
        else if ((fieldType == typeof(List<int>) || fieldType == typeof(Int32)) && isIntAvailableAsEnum)
        {
            result = HttpEventDataType.EnumCollection;
        }

        return result;
    }

    /// <summary>
    /// Save modes not listed in the switch keep Undefined.
    /// </summary>
    public static List<Gardalor.HttpApi.HttpEventAvailabilityMode> GetHttpEventAvailabilityModes(EventSaveMode eventSaveMode)
    {
        Gardalor.HttpApi.HttpEventAvailabilityMode mode = Gardalor.HttpApi.HttpEventAvailabilityMode.Undefined;

        switch (eventSaveMode)
        {
            // Both SaveWhen modes map to RealTime only.
            case EventSaveMode.SaveWhenChannelWritten:
            case EventSaveMode.SaveWhenChannelActive:
            {
                mode = Gardalor.HttpApi.HttpEventAvailabilityMode.RealTime;
            }
            break;
            // Both SaveAlways modes also add SpecialArchive, so the combined value holds two
            // flags.
            case EventSaveMode.SaveAlways:
            case EventSaveMode.SaveAlwaysIfChannelWritten:
            {
                mode = Gardalor.HttpApi.HttpEventAvailabilityMode.RealTime | Gardalor.HttpApi.HttpEventAvailabilityMode.SpecialArchive;
            }
            break;
        }

        // The combined value is passed as an int to EnumFlagsHelper.GetFlags, which produces the
        // returned list.
        return EnumFlagsHelper.GetFlags<Gardalor.HttpApi.HttpEventAvailabilityMode>((int)mode);
    }
}
