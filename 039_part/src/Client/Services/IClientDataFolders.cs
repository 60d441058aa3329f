using Gardalor;

/// <summary>The client's data: its plug-ins' host.</summary>
internal interface IClientDataFolders
{
    IPluginHostFactory GetImgProvFactory();
}
