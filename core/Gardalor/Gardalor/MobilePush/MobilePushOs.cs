namespace Gardalor.MobilePush
{
    public enum MobilePushOs
    {
        Android,
        Apple,
    }
}
