/*
 * Supplies validation results and raises ValidationResultChanged so listeners can read them again.
 */
using System;
using System.Collections.Generic;
using GUISDK.Validators;

namespace Configurator.Common
{
    interface IValidationResultProvider
    {
        event Action ValidationResultChanged;

        List<ValidationResult> GetValidationResults();
    }
}
