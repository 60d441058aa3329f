#region Using Directives

using System;
using System.Threading.Tasks;

#endregion

/// <summary>
/// Record operations exposed as a Gardalor service, keyed by Guid identifier.
/// </summary>
internal interface IRecordOperations : Gardalor.IService
{
    Task DeleteRecordAsync(Guid recordId);

    Task RefreshRecordAsync(Guid recordId);
}
