/// <summary>Makes the storage (image buffer and object list) an object search works in.</summary>
public abstract class StorageFactory
{
    public abstract IStorageProvider CreateStorage(int width, int height);
}
