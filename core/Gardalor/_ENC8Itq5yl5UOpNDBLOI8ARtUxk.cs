using Gardalor;

/// <summary>The signed-in user's session (the names are the ones its callers spell).</summary>
public static class _ENC8Itq5yl5UOpNDBLOI8ARtUxk
{
    /// <summary>The signed-in user's credentials; null before sign-in.</summary>
    public static AuthInfo _TyIdcnBdNb8juYyXsQkP3VaSVAdb()
    {
        return AuthInfo.GetCurrent();
    }
}
