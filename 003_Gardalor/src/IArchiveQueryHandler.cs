/*
 * Declares a single-method contract that turns an ArchiveQuery into an ArchiveResult.
 */
using System.Security.Permissions;

using System.Diagnostics.CodeAnalysis;

using Gardalor.NewArchive;

internal interface IArchiveQueryHandler
{
	ArchiveResult
	Execute(ArchiveQuery query);

}
