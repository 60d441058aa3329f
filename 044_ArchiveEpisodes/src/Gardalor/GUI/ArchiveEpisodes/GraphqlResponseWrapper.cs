/*
 * Generic holder for the Data member of a GraphQL response, used by the loader's query method.
 */
#region

using System;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    [Serializable]
    public class GraphqlResponseWrapper<TData>
    {
        public TData Data { get; set; }
    }
}
