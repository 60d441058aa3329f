/// <summary>Tells when the client's user has not moved the mouse for a while.</summary>
internal interface IMouseIdlingService
{
}
