/*
 * Declares the three video channel modes: slow speed, fast speed, tablet.
 */
namespace Recar2.Algorithms
{
  public enum VideoChannelMode
  {
    SlowSpeed,
    FastSpeed,
    Tablet
  }
}
