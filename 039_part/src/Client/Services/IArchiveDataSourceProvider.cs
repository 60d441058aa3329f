/// <summary>Gives the archive's data to the client's views.</summary>
internal interface IArchiveDataSourceProvider
{
}
