namespace Gardalor.Rest
{
    /// <summary>Finds the resource a REST path (/api/...) names; false when the path is none of its resources.</summary>
    public interface IRestResourcesResolver
    {
        bool TryResolveResourceByResourcePath(string restResourcePath, out RestResource restResource);
    }
}
