/*
 * Reports whether an update is available by comparing two version strings.
 */
using System;
using GUISDK;

namespace Configurator.ServerUpdate
{
    internal class UploadedAndServerVersionsToUpdateAvaliableConverter : MultiValueConverter<string, string, bool>
    {
        protected override bool Convert(string value1, string value2)
        {
            // A blank value on either side means nothing can be compared, so no update is offered.
            if (String.IsNullOrWhiteSpace(value1))
                return false;
            if (String.IsNullOrWhiteSpace(value2))
                return false;
            // The comparison is an ordinal text comparison, so any difference counts, including
            // "1.0" against "1.0.0".
            return String.CompareOrdinal(value1, value2) != 0;
        }
    }
}
