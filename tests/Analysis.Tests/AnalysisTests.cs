using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Gardalor;
using Gardalor.Analysis;
using Xunit;

namespace Analysis.Tests
{
    public class AnalysisTests
    {
        [Fact]
        public void FindObjectsKeepsTheClustersObjectsInTheZonesUpToTheCount()
        {
            var collection = new ObjectClusterCollection();
            Assert.False(collection.HasClusters);
            var people = new BoxClassifier(40, new Rectangle(10, 10, 5, 20), new Rectangle(200, 10, 5, 20));
            var cars = new BoxClassifier(25, new Rectangle(12, 40, 30, 15), new Rectangle(20, 60, 30, 15));
            collection.ProcessItem(new LearnedClustersItem(new List<ObjectCluster>
            {
                new ObjectCluster(7, cars), new ObjectCluster(3, people)
            }), "clusters");
            var image = new ImageData(320, 240, new byte[320 * 240 * 3], DateTime.Now, 24, 320 * 3);
            var storage = new Storage();

            List<ClassifiedObject> found = collection.FindObjects(image, 320, 240, new List<Rectangle> { new Rectangle(0, 0, 100, 100) }, 2, storage);

            Assert.Equal(3, collection.FirstClusterLabel);
            Assert.Equal(40, collection.MinObjHeight);
            Assert.Equal(new[] { new Rectangle(10, 10, 5, 20), new Rectangle(12, 40, 30, 15) }, found.Select(o => o.Bounds));
            Assert.Equal(new Rectangle(0, 0, 100, 100), storage.Copied.Single());
            Assert.Same(storage.Buffer, people.PreparedWith);
            Assert.Empty(collection.FindObjects(image, 320, 240, new List<Rectangle> { new Rectangle(300, 200, 10, 10) }, 5, storage));
        }

        [Fact]
        public void MotionSnapshotCopiesTheFrameAndTakesTheRelativeBoxesOfTheMotionMap()
        {
            byte[] frame = { 1, 2, 3 };
            var map = new MotionMap(100, 50, new List<MotionObject> { new MotionObject(new System.Windows.Rect(0.1, 0.2, 0.3, 0.4), 10) });
            var snapshot = new MotionSnapshot(new DateTime(2024, 1, 1), 2, 1, 5, frame, map);
            frame[0] = 9;

            Assert.Equal(new byte[] { 1, 2, 3 }, snapshot.ImageData);
            Assert.Equal(new System.Windows.Rect(0.1, 0.2, 0.3, 0.4), snapshot.MotionRects.Single());
            Assert.Null(new MotionSnapshot(DateTime.Now, 0, 0, 0, frame, null).MotionRects);
            Assert.Equal(4, new IntQuad(1, 2, 3, 4).Value4);
        }

        private sealed class BoxClassifier : IObjectClassifier
        {
            private readonly double _minHeight;
            private readonly Rectangle[] _boxes;

            public BoxClassifier(double minHeight, params Rectangle[] boxes)
            {
                _minHeight = minHeight;
                _boxes = boxes;
            }

            public IImageBuffer PreparedWith { get; private set; }

            public double GetMinObjectHeight() => _minHeight;

            public void Prepare(IImageBuffer buffer) => PreparedWith = buffer;

            public List<ClassifiedObject> ClassifyObjects(IImageBuffer buffer, int width, int height) =>
                _boxes.Select(box => new ClassifiedObject(box)).ToList();

            public int SelectBestCluster(IImageBuffer buffer, int width, int height, double threshold, out double score, List<ImageObject> candidates)
            {
                score = 0;
                return -1;
            }
        }

        private sealed class Storage : StorageFactory, IStorageProvider, IImageBuffer
        {
            public readonly List<Rectangle> Copied = new List<Rectangle>();

            public IImageBuffer Buffer => this;

            public override IStorageProvider CreateStorage(int width, int height)
            {
                Copied.Clear();
                return this;
            }

            public IObjectCollection GetObjectList() => null;

            public IImageBuffer GetImageBuffer() => this;

            public void CopyRegion(byte[] data, int width, int height, int stride, IObjectCollection objects, Rectangle region) => Copied.Add(region);

            public double GetPixelValue(int x, int y, ImageObject obj) => 0;

            public bool MatchesPattern(byte[] pattern, ImageObject obj) => false;

            public void Reset(ImageObject obj)
            {
            }
        }
    }
}
