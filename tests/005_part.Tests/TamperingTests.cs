using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Gardalor;
using Tampering.Common;
using Xunit;

namespace Tampering.Tests
{
    public class TamperingTests
    {
        /// <summary>Writes the objects under the names an older version of the plug-in gave their types.</summary>
        private sealed class OlderVersionNames : SerializationBinder
        {
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = serializedType.Assembly.FullName;
                typeName = serializedType.FullName;
                if (serializedType.Assembly == typeof(TamperingSettings).Assembly)
                {
                    assemblyName = "Tampering, Version=2.1.0.0, Culture=neutral, PublicKeyToken=null";
                    typeName = "Analysis.Tampering." + serializedType.Name;
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                return null;
            }
        }

        private static byte[] StoredByOlderVersion(object settings)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter { Binder = new OlderVersionNames() }.Serialize(stream, settings);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ThePluginRegistersItsAlertAndReadsSettingsAnOlderVersionStored()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(TamperingSettings).Assembly });
            Assert.Equal(new[] { typeof(TamperingAlertEvent) }, host.ExternalEvents);

            var old = new TamperingSettings { DetectedTypes = TamperingType.Covered | TamperingType.Moved, AlarmDelaySeconds = 25 };
            var read = (TamperingSettings)new TamperingSettingsCompatibility().Deserialize(StoredByOlderVersion(old));
            Assert.Equal(TamperingType.Covered | TamperingType.Moved, read.DetectedTypes);
            Assert.Equal(25, read.AlarmDelaySeconds);

            // Types of other names are left to the formatter: they are read as they were stored.
            var list = (List<int>)new TamperingSettingsCompatibility().Deserialize(StoredByOlderVersion(new List<int> { 7 }));
            Assert.Equal(new[] { 7 }, list);
        }
    }
}
