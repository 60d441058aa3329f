using System;

namespace Gardalor
{
    /// <summary>The notice asking the standalone shell to start the client.</summary>
    [Serializable]
    public class StartClientStandaloneNotify : InterprocessEventBase
    {
    }
}
