/*
 * Status queries: a capacity check for a size, plus active, ready, empty and full flags.
 */
#region Using directives


using Gardalor;

#endregion

public interface IDecodeStatus
{
  bool CanFit(Int32Size size);
  bool IsActive();
  bool IsReady();
  bool IsEmpty();
  bool IsFull();
}
