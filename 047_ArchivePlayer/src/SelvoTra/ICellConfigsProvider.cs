namespace SelvoTra
{
    /// <summary>The layouts of the client's video grid cells.</summary>
    internal interface ICellConfigsProvider
    {
    }
}
