/*
 * Contract that supplies an IObjectCollection and an IImageBuffer instance.
 */
using Gardalor.Analysis.SearchStructures;

public interface IStorageProvider
{
    IObjectCollection GetObjectList();

    IImageBuffer GetImageBuffer();    
}
