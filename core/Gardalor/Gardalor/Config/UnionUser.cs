using System;

namespace Gardalor.Config
{
    /// <summary>A user that stands for an account of a united system (the account's name).</summary>
    [Serializable, GardalorSerializable]
    public class UnionUser : User
    {
        public string AccountName { get; set; }
    }
}
