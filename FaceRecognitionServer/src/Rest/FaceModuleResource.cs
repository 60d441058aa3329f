using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Gardalor;
using Gardalor.Rest;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;

namespace FaceRecognition.Server.Rest
{
    /// <summary>
    /// A resource of the face module API: the module's list (no id) or one of its items (id). The query
    /// names the module (module=light|complete|basic); a list is read a page at a time (offset, portion) and
    /// filtered (filter=field='value' AND ..., a quote inside a value doubled). Items are added to the list
    /// (POST) and changed (PUT) or removed (DELETE) by id; any other use is not found.
    /// </summary>
    internal abstract class FaceModuleResource : RestResource
    {
        private static readonly Regex Condition = new Regex(@"(\w+)\s*=\s*'((?:[^']|'')*)'");

        private readonly IPluginsConfigReader _config;

        protected FaceModuleResource(IPluginsConfigReader config, Guid? id)
        {
            _config = config;
            Id = id;
        }

        protected Guid? Id { get; }

        protected Guid ItemId
        {
            get { return Id ?? throw new RestNotFoundException(); }
        }

        protected FaceDatabase OpenDatabase()
        {
            string module = QueryParameters.GetAsString("module");
            if (!FaceModules.TryGetAnalystId(module, out Guid analystId))
            {
                throw new RestNotFoundException("There is no face module \"" + module + "\"");
            }
            return FaceModules.OpenDatabase(_config, analystId);
        }

        /// <summary>The filter's conditions by field.</summary>
        protected Dictionary<string, string> Filter()
        {
            string filter = QueryParameters.Contains("filter") ? QueryParameters.GetAsString("filter") : string.Empty;
            return Condition.Matches(filter).Cast<Match>()
                .GroupBy(match => match.Groups[1].Value, match => match.Groups[2].Value.Replace("''", "'"))
                .ToDictionary(group => group.Key, group => group.Last());
        }

        /// <summary>The asked page of the list.</summary>
        protected IEnumerable<T> Page<T>(List<T> items)
        {
            int offset = QueryParameters.Contains("offset") ? QueryParameters.GetAsInteger("offset") : 0;
            int portion = QueryParameters.Contains("portion") ? QueryParameters.GetAsInteger("portion") : items.Count;
            return items.Skip(offset).Take(portion);
        }

        protected static T Read<T>(string requestBody) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(requestBody) ?? throw new RestParsingException("The request has no body");
            }
            catch (JsonException ex)
            {
                throw new RestParsingException(ex.Message);
            }
        }

        protected static RestParsingException UnknownField(string field)
        {
            return new RestParsingException("The filter has no field \"" + field + "\"");
        }
    }
}
