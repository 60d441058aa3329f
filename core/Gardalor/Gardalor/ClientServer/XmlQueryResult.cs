using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The answer to an XML query: whether it succeeded, a message and named fields, written as
    /// &lt;query name=".." success="1|0" msg=".."&gt;&lt;field name=".."&gt;value&lt;/field&gt;...&lt;/query&gt;.
    /// </summary>
    public class XmlQueryResult
    {
        private readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

        public XmlQueryResult(string queryName, bool isSuccess, string msg, IEnumerable<KeyValuePair<string, string>> fields)
        {
            QueryName = queryName;
            IsSuccess = isSuccess;
            Msg = msg;
            if (fields != null)
            {
                _fields.AddRange(fields);
            }
        }

        public string QueryName { get; }

        public bool IsSuccess { get; }

        public string Msg { get; set; }

        public IReadOnlyList<KeyValuePair<string, string>> Fields
        {
            get { return _fields; }
        }

        public void AddField(string name, string value)
        {
            _fields.Add(new KeyValuePair<string, string>(name, value));
        }

        public string ToXml()
        {
            var root = new XElement("query",
                new XAttribute("name", QueryName ?? string.Empty),
                new XAttribute("success", IsSuccess ? "1" : "0"),
                new XAttribute("msg", Msg ?? string.Empty),
                _fields.Select(field => new XElement("field", new XAttribute("name", field.Key), field.Value ?? string.Empty)));
            return new XDocument(new XDeclaration("1.0", "utf-8", null), root).ToString();
        }
    }
}
