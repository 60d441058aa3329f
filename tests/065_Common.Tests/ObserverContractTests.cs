using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using Gate.Common;
using Xunit;

namespace GateCommon.Tests
{
    public class ObserverContractTests
    {
        [Fact]
        public void TheContractHasTwoOneWayCallsOverASession()
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IObserverWindowService));

            Assert.Equal(SessionMode.Required, contract.SessionMode);
            Assert.Equal(new[] { "ShowArchiveWindow", "ShowRealTimeWindow" }, contract.Operations.Select(o => o.Name).OrderBy(n => n));
            Assert.All(contract.Operations, o => Assert.True(o.IsOneWay));
        }

        [Fact]
        public void CameraAndGeometryCrossTheWireWithTheirValues()
        {
            var camera = Roundtrip(new CameraInfo("127.0.0.1", 8080, 3));
            var geometry = Roundtrip(new WindowGeometry(10, 20, 640, 480));

            Assert.Equal(("127.0.0.1", 8080, 3), (camera.ServerAddress, camera.ServerPort, camera.CameraIndex));
            Assert.Equal((10d, 20d, 640d, 480d), (geometry.Top, geometry.Left, geometry.Width, geometry.Height));
        }

        private static T Roundtrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
