internal class MouseIdlingService : IMouseIdlingService
{
}
