/// <summary>A service key of the server's module (ClientServerModule maps it to ReservingValue).</summary>
public interface ReservingKey
{
}

/// <summary>What ClientServerModule maps ReservingKey to.</summary>
public class ReservingValue : ReservingKey
{
}
