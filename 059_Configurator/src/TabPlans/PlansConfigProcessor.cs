/*
 * Static helpers that copy plans, add plans under unique names and keep plan images in three
 * process-wide dictionaries keyed by image id. SavePlan writes all three dictionaries: decoded
 * bitmaps, JPEG bytes and the pending-save map. ArrayToImage turns stored bytes back into a
 * bitmap. All callers share these dictionaries, so an image saved through one plan is visible to
 * every reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.GUI;

namespace Configurator.TabPlans
{
    /// <summary>
    /// Обработка информации о планах, полученной с сервера или из файла.
    /// </summary>
    public class PlansConfigProcessor
    {
        /// <summary>
        /// The new plan's camera, sensor and coordinate link lists hold clones of the original
        /// items, so editing the copy leaves the original untouched. Child ids, parent, size, scale
        /// factors and Id are copied as values. The original's Sensors list and Name must not be
        /// null, because foreach and Name.Length would throw on them.
        /// </summary>
        public static Plan Clone(Plan originPlan)
        {
            Plan newPlan = new Plan();
            newPlan.cameras = new List<PlansCamera>();

            for (int i = 0; i < originPlan.CamerasCount; ++i)
            {
                newPlan.cameras.Add(originPlan.cameras[i].Clone() as PlansCamera);
            }

            newPlan.Sensors = new List<PlansCameraSensor>();
            foreach (var sensors in originPlan.Sensors)
            {
                newPlan.Sensors.Add(sensors.Clone() as PlansCameraSensor);
            }

            newPlan.coord_links = new List<PlansCoordLink>();

            for (int i = 0; i < originPlan.CoordLinksCount; ++i)
            {
                newPlan.coord_links.Add(originPlan.coord_links[i].Clone() as PlansCoordLink);
            }

            newPlan.Children = new List<Guid>();

            for (int i = 0; i < originPlan.ChildrenCount; ++i )
            {
                newPlan.Children.Add(originPlan.Children[i]);
            }

            // Appends the original name one character at a time onto whatever Name the
            // parameterless Plan constructor produced.
            for (int i = 0; i < originPlan.Name.Length; ++i)
            {
                newPlan.Name += originPlan.Name[i];
            }

            newPlan.Parent = originPlan.Parent;
            newPlan.ScaleFactor = originPlan.ScaleFactor;
            newPlan.scaleLengthFactor = originPlan.scaleLengthFactor;
            newPlan.scaleWidthFactor = originPlan.scaleWidthFactor;
            newPlan.Width = originPlan.Width;
            newPlan.Height = originPlan.Height;
            // The clone keeps the same Id as the original, so the two plans share one identity.
            newPlan.Id = originPlan.Id;

            return newPlan;
        }

        /// <summary>
        /// Bitmaps keyed by the plan's ImageId. Each entry is a CloneCurrentValue copy rather than
        /// the caller's object.
        /// </summary>
        public static Dictionary<Guid, BitmapSource> BitmapSources = new Dictionary<Guid, BitmapSource>();
        /// <summary>
        /// JPEG bytes of each saved plan image keyed by ImageId, in the form ArrayToImage expects.
        /// </summary>
        public static Dictionary<Guid, byte[]> ImageArrays = new Dictionary<Guid, byte[]>();
        /// <summary>
        /// Maps each ImageId that passed through SavePlan to a Guid generated on its first save;
        /// later saves of the same ImageId keep that Guid.
        /// </summary>
        public static Dictionary<Guid, Guid> ImagesToSave = new Dictionary<Guid, Guid>();


        /// <summary>
        /// Сохранить данные о плане.
        /// </summary>
        /// <param name="plan">План.</param>
        /// <param name="planImage">Изображение плана.</param>
        /// <param name="l">Длина плана.</param>
        /// <param name="w">Ширина плана.</param>
        /// <param name="name">Название плана.</param>
        public static void SavePlan(Plan plan, BitmapSource planImage, Double l, Double w, String name)
        {
            // w becomes Width and l becomes Height. Each save resets all three scale factors to 1.
            plan.Width = w;
            plan.Height = l;
            plan.Name = name;
            plan.ScaleFactor = 1;
            plan.scaleLengthFactor = 1;
            plan.scaleWidthFactor = 1;

            // With a null image only the size, name and scale factors change; the stored images
            // and bytes keep their earlier values.
            if (planImage == null) return;

            if (BitmapSources.ContainsKey(plan.ImageId))
            {
                BitmapSources[plan.ImageId] = planImage.CloneCurrentValue();
            }
            else
            {
                BitmapSources.Add(plan.ImageId, planImage.CloneCurrentValue());
            }
            
            // Encodes at JPEG quality 100, and the indexer below replaces any earlier bytes for
            // the same ImageId.
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.QualityLevel = 100;
            encoder.Frames.Add(BitmapFrame.Create(planImage));

            MemoryStream outStream = new MemoryStream();
            encoder.Save(outStream);

            ImageArrays[plan.ImageId] = outStream.ToArray();
            
            if (!ImagesToSave.ContainsKey(plan.ImageId))
                ImagesToSave.Add(plan.ImageId, Guid.NewGuid());
        }

        public static void AddPlan(String name, CommonConfig commonConfig)
        {
            if (String.IsNullOrWhiteSpace(name))
            {
                name = Localization.Strings.Configurator.PlansEditor.NewPlan;
            }
                
            // The first candidate is cut to 20 characters, but the numbered retries below are
            // built from the full name.
            String careName = name.Length > 20 ? name.Substring(0, 20) : name;

            Boolean compare = true;
            Int32 NameCounter = 2;

            // Each pass scans every plan and repeats until one pass finds no match. Example: with
            // "Floor" and "Floor (2)" already present, one pass turns "Floor" into "Floor (2)". If
            // "Floor (2)" comes later in that pass, it becomes "Floor (3)", and the next pass
            // confirms the name is free.
            while (compare)
            {
                compare = false;
                
                foreach (Plan plan in commonConfig.Plans)
                {
                    if (plan.Name == careName)
                    {
                        compare = true;
                        careName = String.Format("{0} ({1})", name, NameCounter++);
                    }
                }
            }            
            
            commonConfig.Plans.Add(new Plan(careName));
        }

        /// <summary>
        /// Decodes the bytes through a MemoryStream set as StreamSource; a null array makes the
        /// MemoryStream constructor throw ArgumentNullException.
        /// </summary>
        public static BitmapImage ArrayToImage(byte[] binaryImage)
        {
            var bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();
            bitmapImage.StreamSource = new MemoryStream(binaryImage);
            bitmapImage.EndInit();

            return bitmapImage;
        }
    }

}
