internal class OutputsLayoutManager : IOutputsLayoutManager
{
}
