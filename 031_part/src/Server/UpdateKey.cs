/// <summary>A service key of the server's module (ClientServerModule maps it to UpdateHandler).</summary>
public interface UpdateKey
{
}

/// <summary>What ClientServerModule maps UpdateKey to.</summary>
public class UpdateHandler : UpdateKey
{
}
