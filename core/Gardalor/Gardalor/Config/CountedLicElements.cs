namespace Gardalor.Config
{
    /// <summary>The licence's counted modules: each allows so many channels (LicParams[element]).</summary>
    public enum CountedLicElements
    {
        Sound,
        Ptz,
        FaceDetector,
        InteractiveSearch,
        PlateRecognition,
        PeopleCounter,
        Tracking,
        CrowdCounting,
        HeatMap,
        QueueCounter,
        AbandonedObject,
        FishEye,
        AutoMarshal,
        PersonalControl,
        FireAndSmoke,
        LoudSound,
        PeopleCounter3D,
        HardHatDetection,
        ShelfFullness,
        LightFaceRecognition,
        CompleteFaceRecognition,
        VisitorStatisticsFaceRecognition,
        CameraBuiltInAnalyst,
        PosTerminal
    }
}
