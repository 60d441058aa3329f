/// <summary>Which configs a cloud account's sign-in fetches.</summary>
internal enum CloudConfigIntent
{
    None,
    Cloud,
    Peer,
    PeerAndCloud
}
