using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Dalledor.AppServices;
using Dalledor.Storage;
using Recar2.Algorithms;
using Xunit;

namespace Recar2.Algorithms.Tests
{
    public class PlateComparisonTests
    {
        private sealed class Provider : IParametersProvider<KnownPlatesAlgorithmParameters>, IKnownPlatesListProvider
        {
            public KnownPlatesAlgorithmParameters Parameters { get; set; } = KnownPlatesAlgorithmParameters.Defaults;
            public event EventHandler ParametersChanged { add { } remove { } }
            public System.Collections.Generic.IEnumerable<KnownPlate> KnownPlates { get; set; }
        }

        [Fact]
        public void CalcSimilarity_weighs_lookalike_symbols_from_the_shipped_table_and_shifts()
        {
            Assert.Equal(1.0, PlateComparer.CalcSimilarity("A123BC77", "A123BC77", 0));
            // '0' read for 'O' counts 0.9 by the embedded table; an unlisted pair counts 0.
            Assert.Equal((5 + 0.9) / 6, PlateComparer.CalcSimilarity("A0BC77", "AOBC77", 0), 6);
            Assert.Equal(5.0 / 6, PlateComparer.CalcSimilarity("A1BC77", "AQBC77", 0), 6);
            // A symbol added in front lines up again with one shift; normalized by the longer string.
            Assert.Equal(0.0, PlateComparer.CalcSimilarity("X123", "123", 0), 6);
            Assert.Equal(0.75, PlateComparer.CalcSimilarity("X123", "123", 1), 6);
            Assert.Equal(1.0, PlateComparer.CalcSimilarity("X123", "123", 1, PlateComparer.NormalizeMode.Second), 6);
            Assert.Equal(0.75, PlateComparer.CalcSimilarity("X123", "123", 1, PlateComparer.NormalizeMode.First), 6);
            Assert.Throws<ArgumentException>(() => PlateComparer.CalcSimilarity("", "1", 0));
            Assert.Throws<ArgumentNullException>(() => PlateComparer.CalcSimilarity("1", null, 0));
        }

        [Fact]
        public void KnownPlatesAlgorithm_compares_inclusively_and_looks_up_strictly_the_best_known_plate()
        {
            var provider = new Provider
            {
                Parameters = new KnownPlatesAlgorithmParameters(0.75, 1),
                KnownPlates = new[] { new KnownPlate("B777OP99"), new KnownPlate("A123BC77"), new KnownPlate("A123BC78") }
            };
            var algorithm = new KnownPlatesAlgorithmFactory(provider, provider).CreateAlgorithm();

            var similar = algorithm.GetSimilarity(new Plate("A123BC77", null, null, 0.9), new Plate("A123BC70", null, null, 0.9));
            Assert.True(similar.IsSimilarity);
            Assert.Equal(7.0 / 8, similar.SimilarityValue, 6);
            Assert.False(algorithm.IsSimilarity(new Plate("A123BC77", null, null, 0.9), new Plate("K999KK99", null, null, 0.9)));
            // Undefined plates are similar only to each other.
            Assert.True(algorithm.IsSimilarity(Plate.Undefined, new Plate(" ", null, null, 0)));
            Assert.False(algorithm.IsSimilarity(Plate.Undefined, new Plate("A123BC77", null, null, 0.5)));

            // A misread symbol is replaced by the best known plate; the first of equal ones is kept.
            Assert.Equal("A123BC77", algorithm.Lookup("A123BC7O").Plate);
            Assert.Equal("A123BC77", algorithm.Lookup("A123BC77").Plate);
            // 6 of 8 symbols is exactly 0.75: not above the threshold.
            Assert.Null(algorithm.Lookup("A123XX77"));
            Assert.Null(new KnownPlatesAlgorithm(provider).Lookup("A123BC77"));
            Assert.Throws<ArgumentNullException>(() => new KnownPlatesAlgorithmFactory(provider, null));
        }

        [Fact]
        public void KnownPlatesConfiguration_is_saved_and_loaded_and_its_settings_keep_the_limits()
        {
            var configuration = new KnownPlatesAlgorithmConfiguration { Parameters = new KnownPlatesAlgorithmParameters(0.8, 2) };
            var changed = 0;
            configuration.ParametersChanged += (s, e) => changed++;
            var stream = new MemoryStream();
            XmlDataFormat.SerializeTo(stream, "Configuration", configuration.Save);
            var xml = Encoding.UTF8.GetString(stream.ToArray());
            Assert.Contains("<MinSimilarity Value=\"0.8\" />", xml);

            var loaded = new KnownPlatesAlgorithmConfiguration();
            XmlDataFormat.DeserializeFrom(new MemoryStream(stream.ToArray()), reader => { loaded.Load(reader); return 0; });
            Assert.Equal(0.8, loaded.Parameters.MinSimilarity);
            Assert.Equal(2, loaded.Parameters.MaxShift);

            // A missing entry reads as its default.
            var partial = new KnownPlatesAlgorithmConfiguration();
            partial.Load(new XmlObjectStorage(XElement.Parse("<C><Algorithms><KnownPlatesAlgorithm><MaxShift Value='3'/></KnownPlatesAlgorithm></Algorithms></C>")));
            Assert.Equal(0.7, partial.Parameters.MinSimilarity);
            Assert.Equal(3, partial.Parameters.MaxShift);

            var settings = loaded.CreateSettings();
            Assert.Equal(0.8, settings.MinSimilarity.Value);
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.MaxShift.Value = 4);
            settings.MaxShift.Value = 1;
            configuration.Parameters = settings.GetSnapshot();
            Assert.Equal(1, configuration.Parameters.MaxShift);
            Assert.Equal(1, changed);
            settings.SetDefaults();
            Assert.Equal(0.7, settings.GetSnapshot().MinSimilarity);
            Assert.Equal(new[] { "MinSimilarity", "MaxShift" }, settings.Settings.Select(s => s.Name));
        }
    }
}
