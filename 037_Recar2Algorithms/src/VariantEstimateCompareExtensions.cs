using System.Linq;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    public static class VariantEstimateCompareExtensions
    {
        /// <summary>
        /// Проверка вероятностей вариантов на большую вероятность
        /// </summary>
        /// <param name="estimate">Вариант, который провеяется на большую вероятность</param>
        /// <param name="anotherEstimate">Вариант с которым сравнивают</param>
        /// <returns>b true, если первый вариант больше второго, если наоборот, то false</returns>
        public static bool IsBetterThan(this VariantEstimate estimate, VariantEstimate anotherEstimate)
        {
            Argument.IsNotNull(estimate, "estimate");
            Argument.IsNotNull(anotherEstimate, "anotherEstimate");
            // Probability is weighted by the stencil weight; equal products make neither variant
            // better.
            return estimate.Probability*estimate.StencilWeight > anotherEstimate.Probability*anotherEstimate.StencilWeight;
        }

        /// <summary>
        /// Проверка вариантов на большую вероятность и количество распознанных символов.
        /// </summary>
        /// <param name="variant">Вариант, который проверяется на большую вероятность и количество распознанных символов.</param>
        /// <param name="anotherVariant">Вариант с которым сравнивают.</param>
        /// <returns><see langword="true"/>, если первый вариант больше второго, если наоборот, то false.</returns>
        public static bool IsBetterThan(this SRVariant variant, SRVariant anotherVariant)
        {
            Argument.IsNotNull(variant, "variant");
            Argument.IsNotNull(anotherVariant, "anotherVariant");
            // A variant with more recognized symbols wins outright; the estimate comparison only
            // decides between variants with the same number of recognized symbols.
            var recognized = variant.Symbols.Count(s => s.IsRecognized);
            var anotherRecognized = anotherVariant.Symbols.Count(s => s.IsRecognized);
            return recognized > anotherRecognized || (recognized == anotherRecognized && variant.Estimate.IsBetterThan(anotherVariant.Estimate));
        }

    }
}
