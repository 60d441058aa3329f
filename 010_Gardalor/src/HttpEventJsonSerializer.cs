/*
 * Builds the HTTP API JSON text for one event envelope by hand, without a JSON writer. The nine
 * default parameters come first, then the reflection-extracted ones, then a Numberplate entry only
 * for the one recognition event description GUID. Each value is converted by data type in
 * ConvertFieldValueToString, and commas are placed by AppendInformationFieldsDescription and by
 * Serialize between groups. Each entry goes on its own line as a tab, the quoted name, " : " and
 * the value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Gardalor.ClientServer.HttpApi;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

/// <summary>
/// "Компилятор" ивентов в формат HTTPAPI (JSON)
/// </summary>
class HttpEventJsonSerializer
{
    private readonly Gardalor.Config.IChannelsConfigReader _channelsConfigReader;
    public HttpEventJsonSerializer(Gardalor.Config.IChannelsConfigReader channelsConfigReader)
    {
        _channelsConfigReader = channelsConfigReader;
    }

    private readonly CultureInfo _cultureInfo = CultureInfo.GetCultureInfo("ru-RU");

    private readonly static Guid _latencyEvent4000EventDescrptionGuid = Guid.Parse("C9D6D086-C965-4CF8-AEF6-85B3894E3A4A");

    public string Serialize(EventEnvelope httpSerializableEvent)
    {
        // An overridden id, when present, replaces the description GUID in the EventId field.
        var eventId = httpSerializableEvent.OverriddenEventId ?? httpSerializableEvent.EventDescription.GUID;

        var stringBuilder = new StringBuilder();
        stringBuilder.Append("{");

        var defaultSerializableDescription =
            EventDescriptionBuilder.ConstructDefaultDescriptions(httpSerializableEvent, eventId, _channelsConfigReader);
        var extractedSerializableDescription =
            EventDescriptionBuilder.Extract(httpSerializableEvent.RawEvent);

        AppendInformationFieldsDescription(defaultSerializableDescription, stringBuilder);

        // The default list always has nine entries, so only an empty extracted list makes the
        // separating comma unnecessary.
        if (extractedSerializableDescription.Count > 0)
        {
            stringBuilder.Append(',');
        }

        AppendInformationFieldsDescription(extractedSerializableDescription, stringBuilder);

        // добавляем поле Numberplate для обратной совместимости событий распознавания
        if (httpSerializableEvent.EventDescription.GUID == _latencyEvent4000EventDescrptionGuid)
        {
            var compatibilityDescription =
                EventDescriptionBuilder.ConstructCompatibilityDescription(httpSerializableEvent.RawEvent,
                                                                            httpSerializableEvent.EventDescription);
            // A comma is always needed here because the default entries are always written before
            // this one.
            stringBuilder.Append(',');

            AppendFieldInfoDescription(compatibilityDescription, stringBuilder);
        }

        stringBuilder.Append("\r\n}");
        return stringBuilder.ToString();
    }

    private void AppendFieldInfoDescription(HttpEventParameter fieldDescriptionFieldInfo, StringBuilder stringBuilder)
    {
        var name = fieldDescriptionFieldInfo.Name;
        var value = ConvertFieldValueToString(fieldDescriptionFieldInfo);

        // Only the value goes through JSON escaping, in ConvertFieldValueToString; the name is
        // written between quotes as it is.
        stringBuilder.AppendFormat(_cultureInfo, "\r\n\t\"{0}\" : {1}", name, value);
    }

    private void AppendInformationFieldsDescription(ICollection<HttpEventParameter> eventFieldsDescription, StringBuilder stringBuilder)
    {
        if (eventFieldsDescription.Count == 0)
        {
            return;
        }

        // Writes a comma after every entry but the last. For example, a, b and c become a, b, c,
        // and a single entry gets no comma.
        for (int i = 0; i < eventFieldsDescription.Count - 1; i++)
        {
            var fieldDescription = eventFieldsDescription.ElementAt(i);
            AppendFieldInfoDescription(fieldDescription, stringBuilder);
            stringBuilder.Append(',');
        }

        var lastFieldDescription = eventFieldsDescription.ElementAt(eventFieldsDescription.Count - 1);
        AppendFieldInfoDescription(lastFieldDescription, stringBuilder);
    }

    /// <summary>
    /// Text-like and primitive values are turned into a string first and then quoted and escaped by
    /// JsonConvert.ToString. Primitives are quoted too: the false bool for IsAlarmEvent becomes
    /// "False" in quotes, and the binary timestamp becomes a quoted number. DateTime, Guid and
    /// Unknow values go to JsonDeserializer.ToJson without extra quoting.
    /// </summary>
    private static string ConvertFieldValueToString(HttpEventParameter fieldDescriptionFieldInfo)
    {
        var fieldValue = fieldDescriptionFieldInfo.Value;
        var dataType = fieldDescriptionFieldInfo.Type;
        var enumType = fieldDescriptionFieldInfo.ValueType;

        var addQuotationMarks = false;

        string fieldValueString;
        if (fieldValue == null)
        {
            // A null value of any type becomes an empty quoted string.
            fieldValueString = String.Empty;
            addQuotationMarks = true;
        }
        else if (dataType == HttpEventDataType.VarChar)
        {
            fieldValueString = new String((Char[])fieldValue);
            addQuotationMarks = true;
        }
        else if (dataType == HttpEventDataType.Blob)
        {
            fieldValueString = BlobEncoder.Encode((byte[])fieldValue);
            addQuotationMarks = true;
        }
        else if (dataType == HttpEventDataType.String)
        {
            fieldValueString = (String)fieldValue;
            addQuotationMarks = true;
        }
        else if (dataType == HttpEventDataType.EnumCollection)
        {
            var enumFieldValues = new List<String>();

            // Collects the names of every enum member whose int value equals the field's int. For
            // example, 2 with members A=1 and B=2 yields ["B"]; a value with no member yields [].
            foreach (var value in Enum.GetValues(enumType))
            {
                if ((int)value == (int)fieldValue)
                {
                    enumFieldValues.Add(value.ToString());
                }
            }

            fieldValueString = JsonDeserializer.ToJson(enumFieldValues.ToArray());
        }
        else if (dataType == HttpEventDataType.Primitive)
        {
            fieldValueString = fieldValue.ToString();
            addQuotationMarks = true;
        }
        else
        {
            fieldValueString = JsonDeserializer.ToJson(fieldValue);
        }

        if (addQuotationMarks)
        {
            fieldValueString = JsonConvert.ToString(fieldValueString);
        }

        return fieldValueString;
    }

}
