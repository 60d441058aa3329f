/*
 * Contract mapping a SizeQuery to an Int32Size.
 */
#region Using directives

using Gardalor;

#endregion

public interface ISizeResolver
{
  Int32Size GetSize(SizeQuery query);
}
