internal class ArchiveDataSourceProvider : IArchiveDataSourceProvider
{
}
