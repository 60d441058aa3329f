internal enum ExitingReason
{
    Normal,
    OutOfMemory
}
