using System;
using System.Collections.Specialized;
using System.Dynamic;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Answers one XML query over HTTP: the request host serves it at the path named after the class
    /// (the class name without "QueryProcessor", in lower case) and hands it the query string as
    /// queryParams, whose members are the parameters (null when absent).
    /// </summary>
    public abstract class XmlQueryProcessor
    {
        private const string ClassNameSuffix = "QueryProcessor";

        protected readonly string queryName;

        protected XmlQueryProcessor(string queryName)
        {
            this.queryName = queryName;
        }

        public virtual bool NeedAuth
        {
            get { return true; }
        }

        public abstract XmlQueryResult ProcessXmlQuery(dynamic queryParams);

        /// <summary>The query name the host serves a processor class at.</summary>
        public static string GetQueryName(Type processorType)
        {
            string name = processorType.Name;
            if (name.EndsWith(ClassNameSuffix, StringComparison.Ordinal))
            {
                name = name.Substring(0, name.Length - ClassNameSuffix.Length);
            }
            return name.ToLowerInvariant();
        }

        /// <summary>The query string as the dynamic parameters of ProcessXmlQuery.</summary>
        public class QueryParameters : DynamicObject
        {
            private readonly NameValueCollection _parameters;

            public QueryParameters(NameValueCollection parameters)
            {
                _parameters = parameters;
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                result = _parameters[binder.Name];
                return true;
            }
        }
    }
}
