using System;
using System.Linq;
using Dalledor.Primitives;
using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;
using Xunit;

namespace Recar2.Algorithms.Tests
{
    public class ModelTests
    {
        [Fact]
        public void Matrix_clones_and_copies_areas_row_by_row()
        {
            var data = new byte[20];
            for (var i = 0; i < data.Length; i++) data[i] = (byte)i;
            var matrix = new Matrix(5, 4, data);

            var area = matrix.Clone(new Rectangle(1, 1, 3, 2));
            Assert.Equal(new byte[] { 6, 7, 8, 11, 12, 13 }, area.Data);
            var whole = matrix.Clone();
            Assert.True(whole.BinaryCompare(matrix));
            whole[0, 0] = 99;
            Assert.False(whole.BinaryCompare(matrix));

            var target = new Matrix(4, 4);
            matrix.CopyTo(new Rectangle(3, 2, 2, 2), target, 1, 1);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 13, 14, 0, 0, 18, 19, 0, 0, 0, 0, 0 }, target.Data);

            var doubles = new DoubleMatrix(3, 2, new[] { 1.5, 2, 3, 4, 5, 6.5 });
            Assert.Equal(new[] { 2.0, 3, 5, 6.5 }, doubles.Clone(new Rectangle(1, 0, 2, 2)).Data);

            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.Clone(new Rectangle(3, 0, 3, 1)));
            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.CopyTo(new Rectangle(0, 0, 2, 2), target, 3, 0));
            Assert.Throws<ArgumentException>(() => new Matrix(2, 2, new byte[3]));
        }

        [Fact]
        public void Variant_plate_and_symbols_follow_the_stencil()
        {
            var stencil = new PlateStencil.PlateStencil("ru", "A999AA99");
            var symbols = "A123BC77".Select((c, i) => new Symbol(c, new Rectangle(10 + i * 10, 5, 8, 12), 0.9)).ToArray();
            var variant = new SRVariant(stencil, 0, new Rectangle(0, 0, 100, 30), symbols, new VariantEstimate(0.9, 1));
            Assert.Equal("A123BC77", variant.ToText());
            Assert.True(variant.IsMatchStencil());
            Assert.Equal(new Rectangle(10, 5, 78, 12), variant.SymbolsRect);
            Assert.Equal(0, variant.UnrecognizedSymbolCount);
            Assert.Throws<ArgumentException>(() => new SRVariant(stencil, 0, Rectangle.Empty, symbols.Take(7).ToArray(), new VariantEstimate()));
            Assert.Throws<ArgumentException>(() => new Symbol('#', Rectangle.Empty, 1));
            Assert.Equal(1, "A1#3".UnrecognizedSymbolCount());

            var plate = new Plate("A123BC77", stencil.ToString(), new[] { new Point(5, 9), new Point(40, 2), new Point(42, 20) }, 0.8);
            Assert.Equal(Rectangle.FromLTRB(5, 2, 42, 20), Plate.ToBoundedRectangle(plate.Region));
            Assert.Equal("-", Plate.Undefined.Number);
            Assert.Throws<ArgumentOutOfRangeException>(() => new Plate("A", null, null, 1.5));

            var estimate = new VariantEstimate(0.5);
            estimate.MakeReadOnly();
            Assert.Throws<InvalidOperationException>(() => estimate.MatchingSymbolsCount = 1);
        }

        [Fact]
        public void A_variant_with_more_recognized_symbols_is_better_whatever_the_estimate()
        {
            var stencil = new PlateStencil.PlateStencil("ru", "A999AA99");
            var symbols = "A123BC77".Select((c, i) => new Symbol(c, new Rectangle(10 + i * 10, 5, 8, 12), 0.9)).ToArray();
            var full = new SRVariant(stencil, 0, new Rectangle(0, 0, 100, 30), symbols, new VariantEstimate(0.5, 1));
            var partialSymbols = symbols.Take(7).Concat(new[] { Symbol.CreateUnrecognized(new Rectangle(80, 5, 8, 12)) }).ToArray();
            var partial = new SRVariant(stencil, 0, new Rectangle(0, 0, 100, 30), partialSymbols, new VariantEstimate(0.9, 1));

            Assert.True(full.IsBetterThan(partial));
            Assert.False(partial.IsBetterThan(full));
        }
    }
}
