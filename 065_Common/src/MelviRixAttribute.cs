/*
 * An attribute taking a feature string that its constructor does not store.
 */
using System;

internal class MelviRixAttribute: System.Attribute {
  public MelviRixAttribute(string feature) {}
}
