namespace Gardalor
{
    /// <summary>
    /// The product's programs by file name (without extension).
    /// </summary>
    public static class UtilitiesFileNames
    {
        public const string Gardalor_Server = "Server";
        public const string Configurator = "Configurator";
        public const string Gardalor_Tune_UI = "Gardalor.Tune.UI";
        public const string Gardalor_Tune_Map_Editor = "Gardalor.Tune.MapEditor";
        public const string Gardalor_VAQ = "Gardalor.VAQ";
        public const string Gardalor_Administrator_UI = "Gardalor.Administrator.UI";
        public const string WCFDataExchanger = "WCFDataExchanger";
        public const string GardalorSvcUtil = "GardalorSvcUtil";
        public const string Gardalor_Operative_UI = "Gardalor.Operative.UI";
        public const string GardalorTuneExchanger = "GardalorTuneExchanger";
        public const string VideoStreamCommunication = "VideoStreamCommunication";
        public const string Gardalor_Archiver_Windows = "Gardalor.Archiver.Windows";
        public const string Gardalor_Archiver = "Gardalor.Archiver";
        public const string Gardalor_Network_Utility = "Gardalor.NetworkUtility";
        public const string Gardalor_Updater = "Updater";
    }
}
