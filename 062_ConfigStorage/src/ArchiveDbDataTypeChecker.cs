/*
 * Checks whether a runtime value fits an archive database column type by testing its boxed type
 * against each ArchiveDbDataType case. Guid also accepts strings that the Guid type converter can
 * parse. RestResourceResolver hands an instance to ChannelScenarioMapper.
 */
using System;
using System.ComponentModel;
using Gardalor.Archiving;

internal class ArchiveDbDataTypeChecker
{
    /// <summary>
    /// Unknown enum values return false. A null value fails every case because an `is` test is
    /// false for null.
    /// </summary>
    public bool IsOfType(object value, ArchiveDbDataType archiveDbDataType)
    {
        switch (archiveDbDataType)
        {
            case ArchiveDbDataType.Bool:
                return TypeIs<bool>(value);
            case ArchiveDbDataType.Int:
                // Int accepts both long and int, so 5L passes as Int. Long accepts only a boxed
                // long, so 5 (int) fails as Long.
                return TypeIs<long>(value) || TypeIs<int>(value);
            case ArchiveDbDataType.Long:
                return TypeIs<long>(value);
            case ArchiveDbDataType.Double:
                return TypeIs<double>(value);
            case ArchiveDbDataType.DateTime:
                return TypeIs<DateTime>(value);
            case ArchiveDbDataType.String:
                return TypeIs<string>(value);
            case ArchiveDbDataType.Guid:
                // A Guid string such as one read from JSON passes here when TypeDescriptor's Guid
                // converter can parse it.
                return TypeIs<Guid>(value) ||
                       TypeIsConvertable<Guid>(value);
            case ArchiveDbDataType.Binary:
                return TypeIs<byte[]>(value);
            case ArchiveDbDataType.Xml:
                // Xml takes text either as a string or as a char array. It does not check the
                // content.
                return TypeIs<string>(value) || TypeIs<char[]>(value);
            default:
                return false;
        }
    }

    private static bool TypeIs<T>(object value) => value is T;

    /// <summary>
    /// Any non-string fails at once. A parse failure inside ConvertFromString throws, and the catch
    /// turns that into false, so callers never see the exception.
    /// </summary>
    private bool TypeIsConvertable<T>(object value)
    {
        if (!(value is string str))
        {
            return false;
        }

        try
        {
            Type idType = typeof(T);
            return TypeDescriptor.GetConverter(idType).ConvertFromString(str) is T;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
