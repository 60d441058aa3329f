using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using FaceRecognition.Common;
using FaceRecognition.Events;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json.Linq;
using Server.Tests;
using Stubs;
using Stubs.SmartAssistant;
using Xunit;

namespace MessengerBotIntegration.Tests
{
    public class FaceNotificationTests
    {
        private static readonly Guid UserId = Guid.NewGuid();

        /// <summary>A web gateway that answers the server's one-frame requests (/mobile) with the frame after its header block.</summary>
        private static StandInWebServer StartGateway(string folder)
        {
            Directory.CreateDirectory(folder);
            byte[] jpeg = ArchiveDrives.MakeJpegFrames(1)[0];
            File.WriteAllBytes(Path.Combine(folder, "mobile"), Encoding.ASCII.GetBytes("Content-Type: image/jpeg\r\n\r\n").Concat(jpeg).ToArray());
            return new StandInWebServer(TestServer.FreePort(), folder);
        }

        private static void RaiseFace(ServerOf051 server, Guid personId)
        {
            var face = new FaceDetectedNotifyEvent(DateTime.UtcNow, personId, null, true, null, null, null, null, null,
                new System.Windows.Rect(0.25, 0.25, 0.5, 0.5), null, 0.9, 0, FaceGender.Unknown, null, FaceEmotion.Unknown, 0, Guid.Empty, false, false);
            server.Get<CoreEventsDistributor>().DistributeCoreEvent(CoreEvent.CreateChannelEvent(ServerOf051.ChannelId, face,
                InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
        }

        private static JObject[] Notices(SmartAssistantStub assistant)
        {
            lock (assistant.Calls)
            {
                return assistant.Calls.Where(call => call.Item1 == "PostNotifyPerson").Select(call => (JObject)call.Item2[0]).ToArray();
            }
        }

        [Fact]
        public void ASubscribedUserHearsOnceThatThePersonWasSeenWithTheMarkedSnapshot()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gateway-" + Guid.NewGuid().ToString("N"));
            using (var assistant = new SmartAssistantStub())
            using (var gateway = StartGateway(folder))
            {
                using (var server = new ServerOf051(assistantUrl: assistant.Url, configure: SmartAssistantTests.AddFaceChannel, gatewayUrl: gateway.Url))
                {
                    SmartAssistantTests.FillFaceDatabase(server);
                    SmartAssistantTests.Connect(server, assistant);
                    assistant.SendRequest("notifywhen/facecome", JObject.FromObject(new { PersonId = SmartAssistantTests.Anna, Module = "light", UserId }), "admin", "pw");
                    ServerOf051.WaitFor(() =>
                    {
                        RaiseFace(server, SmartAssistantTests.Anna);
                        return SpinWait.SpinUntil(() => Notices(assistant).Length > 0, 1000);
                    }, "the notice");

                    JObject notice = Notices(assistant).Single();
                    Assert.Equal(200, (int)notice["Code"]);
                    JToken payload = notice["Payload"];
                    Assert.Equal(new[] { UserId }, payload["UsersToNotification"].ToObject<Guid[]>());
                    Assert.Equal("Anna", (string)payload["FirstName"]);
                    Assert.Equal("Berg", (string)payload["LastName"]);
                    Assert.Equal("Gate", (string)payload["CameraName"]);
                    Assert.Equal(server.ServerId, (Guid)payload["ServerId"]);
                    byte[] frame = File.ReadAllBytes(Path.Combine(folder, "mobile")).Skip(28).ToArray();
                    using (var original = new Bitmap(new MemoryStream(frame)))
                    using (var photo = new Bitmap(new MemoryStream(Convert.FromBase64String((string)payload["PhotoBase64"]))))
                    {
                        Assert.Equal(64, photo.Width);
                        Func<Bitmap, int> greenOnTheFacesLeftEdge = picture => Enumerable.Range(14, 20).Sum(y => picture.GetPixel(16, y).G - picture.GetPixel(16, y).R);
                        Assert.True(greenOnTheFacesLeftEdge(photo) > greenOnTheFacesLeftEdge(original) + 500, "the face is framed in green");
                    }
                    Assert.StartsWith("GET /mobile?oneframeonly=true&channelid=" + ServerOf051.ChannelId, gateway.Requests[0].Item1);

                    RaiseFace(server, SmartAssistantTests.Anna);
                    Thread.Sleep(2000);
                    Assert.Single(Notices(assistant));
                }
            }
        }

        [Fact]
        public void NoNoticeGoesToAUserWithoutArchiveRightsOnTheCameraNorForAnotherPerson()
        {
            using (var assistant = new SmartAssistantStub())
            {
                var guards = new UserGroup { Id = Guid.NewGuid(), Name = "Guards" };
                using (var server = new ServerOf051(assistantUrl: assistant.Url, configure: config =>
                {
                    SmartAssistantTests.AddFaceChannel(config);
                    config.UserGroups.Add(guards);
                    config.Users.Add(new User { Name = "guard", PassHash = Gardalor.MD5Helper.MD5HashWithCheckEmpty("g"), Group = guards });
                    config.ChannelsBindings[ServerOf051.ChannelId].ArchiveForbiddenGroups.Add(guards.Id);
                }))
                {
                    SmartAssistantTests.FillFaceDatabase(server);
                    SmartAssistantTests.Connect(server, assistant);
                    assistant.SendRequest("notifywhen/facecome", JObject.FromObject(new { PersonId = SmartAssistantTests.Anna, Module = "light", UserId }), "guard", "g");
                    assistant.SendRequest("notifywhen/facecome", JObject.FromObject(new { PersonId = Guid.NewGuid(), Module = "light", UserId }), "admin", "pw");
                    Thread.Sleep(3000);
                    RaiseFace(server, SmartAssistantTests.Anna);
                    Thread.Sleep(3000);
                    Assert.Empty(Notices(assistant));
                }
            }
        }
    }
}
