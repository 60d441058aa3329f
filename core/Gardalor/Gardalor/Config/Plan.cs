using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Gardalor.Config
{
    /// <summary>
    /// A floor plan: its image, size and scale, the cameras, sensors and relays placed on it and the
    /// links that lead to other plans. Plans form a tree through Parent and Children. Elements of a plan
    /// are numbered by id within it; a link and its partner on the target plan know each other's id.
    /// </summary>
    public class Plan
    {
        public Plan()
        {
        }

        /// <summary>A new plan with an id and an image id of its own.</summary>
        public Plan(string name)
        {
            Id = Guid.NewGuid();
            ImageId = Guid.NewGuid();
            Name = name;
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>The id of the plan's image in the config storage.</summary>
        public Guid ImageId { get; set; }

        public Guid Parent { get; set; }

        public List<Guid> Children { get; set; } = new List<Guid>();

        /// <summary>The size of the plan's image, in pixels.</summary>
        public double Width { get; set; }

        public double Height { get; set; }

        public double ScaleFactor { get; set; } = 1;

        public double scaleLengthFactor { get; set; } = 1;

        public double scaleWidthFactor { get; set; } = 1;

        /// <summary>The cameras placed on the plan.</summary>
        public List<PlansCamera> cameras { get; set; } = new List<PlansCamera>();

        public List<PlansCameraSensor> Sensors { get; set; } = new List<PlansCameraSensor>();

        public List<PlansCameraRelay> Relays { get; set; } = new List<PlansCameraRelay>();

        /// <summary>The links to other plans.</summary>
        public List<PlansCoordLink> coord_links { get; set; } = new List<PlansCoordLink>();

        [JsonIgnore]
        public int CamerasCount => cameras.Count;

        [JsonIgnore]
        public int CoordLinksCount => coord_links.Count;

        [JsonIgnore]
        public int ChildrenCount => Children.Count;

        /// <summary>Places the channel's camera at the point; it gets the next free id of the plan.</summary>
        public void AddCamera(double abscissa, double ordinata, Guid planId, Guid channelId, CameraFieldOfView cameraFieldOfView = null)
        {
            cameras.Add(new PlansCamera
            {
                id = NextId(cameras),
                abscissa = abscissa,
                ordinata = ordinata,
                plan = planId,
                channel_id = channelId,
                CameraFieldOfView = cameraFieldOfView ?? new CameraFieldOfView()
            });
        }

        /// <summary>The placed camera with the id; null when there is none.</summary>
        public PlansCamera GetCameraById(int id)
        {
            return cameras.Find(camera => camera.id == id);
        }

        /// <summary>The placed camera of the channel; null when the channel is not on the plan.</summary>
        public PlansCamera GetCameraById(Guid channelId)
        {
            return cameras.Find(camera => camera.channel_id == channelId);
        }

        public void DeleteCamera(int id)
        {
            cameras.RemoveAll(camera => camera.id == id);
        }

        /// <summary>Takes the channel's camera off the plan.</summary>
        public void DeleteCamera(Guid channelId)
        {
            cameras.RemoveAll(camera => camera.channel_id == channelId);
        }

        public void CameraSetNewCoords(double abscissa, double ordinata, int id)
        {
            PlansCamera camera = GetCameraById(id);
            if (camera != null)
            {
                camera.abscissa = abscissa;
                camera.ordinata = ordinata;
            }
        }

        /// <summary>Shows another channel with the camera placed under the id.</summary>
        public void SetChannelForCamera(int id, Guid channelId)
        {
            PlansCamera camera = GetCameraById(id);
            if (camera != null)
            {
                camera.channel_id = channelId;
            }
        }

        /// <summary>Places a link to the target plan; id2 is the id of its partner there. It gets the next free id of the plan.</summary>
        public void AddCoordLink(double abscissa, double ordinata, Guid targetPlan, int id2)
        {
            coord_links.Add(new PlansCoordLink
            {
                id = NextId(coord_links),
                abscissa = abscissa,
                ordinata = ordinata,
                target_plan = targetPlan,
                id2 = id2
            });
        }

        public PlansCoordLink FindCoordLinkById(int id)
        {
            return coord_links.Find(link => link.id == id);
        }

        /// <summary>Points the link at the target plan, its partner there (id2) and the distance between them.</summary>
        public void SetPlanForCoordLink(int id, Guid targetPlan, int id2, double distance)
        {
            PlansCoordLink link = FindCoordLinkById(id);
            if (link != null)
            {
                link.target_plan = targetPlan;
                link.id2 = id2;
                link.distance = distance;
            }
        }

        public void DeleteCoordLink(int id)
        {
            coord_links.RemoveAll(link => link.id == id);
        }

        /// <summary>Deletes the partner of another plan's link: the link whose id2 is that link's id.</summary>
        public void DeleteSecondCoordLink(int id2)
        {
            coord_links.RemoveAll(link => link.id2 == id2);
        }

        /// <summary>Places a sensor (an alarm input of the channel's camera) at the point.</summary>
        public PlansCameraSensor CreateSensor(double abscissa, double ordinata, Guid planId, Guid channelId, string name, int inputNumber)
        {
            return Place(Sensors, new PlansCameraSensor { InputNumber = inputNumber }, abscissa, ordinata, planId, channelId, name);
        }

        /// <summary>Places a relay (an alarm output of the channel's camera) at the point.</summary>
        public PlansCameraRelay CreateRelay(double abscissa, double ordinata, Guid planId, Guid channelId, string name, int outputNumber)
        {
            return Place(Relays, new PlansCameraRelay { OutputNumber = outputNumber }, abscissa, ordinata, planId, channelId, name);
        }

        private static T Place<T>(List<T> elements, T element, double abscissa, double ordinata, Guid planId, Guid channelId, string name)
            where T : PlansUserControl
        {
            element.id = NextId(elements);
            element.abscissa = abscissa;
            element.ordinata = ordinata;
            element.plan = planId;
            element.ChannelId = channelId;
            element.Name = name;
            elements.Add(element);
            return element;
        }

        private static int NextId(IEnumerable<PlansElement> elements)
        {
            return elements.Select(element => element.id).DefaultIfEmpty(0).Max() + 1;
        }
    }
}
