internal class SaveLayoutManager : ISaveLayoutManager
{
}
