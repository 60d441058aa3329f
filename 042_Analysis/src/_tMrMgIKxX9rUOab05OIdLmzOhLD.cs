/// <summary>Makes the storage (image buffer and object list) an object search works in.</summary>
public abstract class _tMrMgIKxX9rUOab05OIdLmzOhLD
{
    public abstract IStorageProvider CreateStorage(int width, int height);
}
