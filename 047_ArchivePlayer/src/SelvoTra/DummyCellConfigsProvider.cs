namespace SelvoTra
{
    /// <summary>The player shows one viewer and no grid: it has no cell layouts.</summary>
    internal class DummyCellConfigsProvider : ICellConfigsProvider
    {
    }
}
