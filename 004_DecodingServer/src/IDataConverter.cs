/*
 * Contract that turns a ConvertQuery into ConvertedData in a single call.
 */
#region Using directives

using System;

#endregion

interface IDataConverter
{
  ConvertedData Convert(ConvertQuery query);
}
