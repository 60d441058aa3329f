/*
 * Holds the current ReconnectionFeatureParameters and persists them as six named parameters, each
 * stored under the attribute "Value". Assignments through Parameters, Load or SetDefaults raise
 * ParametersChanged only when a different instance is set. Load always builds a new instance, so
 * it raises the event even when the stored values equal the current ones.
 */
using System;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Recar2.Core
{
  internal sealed class ReconnectiontFeatureConfiguration
  {
    private const string ValueAttributeName = "Value";
        
    private ReconnectionFeatureParameters _parameters;

    public event EventHandler ParametersChanged;
    private void OnParametersChanged(EventArgs e)
    {
      ParametersChanged?.Invoke(this, e);
    }

    public ReconnectionFeatureParameters Defaults { get; }

    public ReconnectionFeatureParameters Parameters
    {
      get => _parameters;
      set
      {
        Argument.IsNotNull(value, "value");
        // Compares references, not values, so SetDefaults while already on Defaults raises
        // nothing.
        if (!ReferenceEquals(_parameters, value))
        {
          _parameters = value;
          OnParametersChanged(EventArgs.Empty);
        }
      }
    }

    public void Load(IObjectStorageReader reader)
    {
      Argument.IsNotNull(reader, nameof(reader));

      // Each missing entry falls back to the matching value of
      // ReconnectionFeatureParameters.Defaults. Loaded values pass through the constructor's
      // checks, so a stored timeout of zero is refused there.
      Parameters = new ReconnectionFeatureParameters(
        reader.TryReadParameter("CyclicReconnection", ValueAttributeName, ReconnectionFeatureParameters.Defaults.CyclicReconnection),
        reader.TryReadParameter("CyclicReconnectionTimeout", ValueAttributeName, ReconnectionFeatureParameters.Defaults.CyclicReconnectionTimeout),
        reader.TryReadParameter("Reconnection", ValueAttributeName, ReconnectionFeatureParameters.Defaults.Reconnection),          
        reader.TryReadParameter("UpdateMatrixTimeout", ValueAttributeName, ReconnectionFeatureParameters.Defaults.UpdateMatrixTimeout),
        reader.TryReadParameter("ReconnectionTimeout", ValueAttributeName, ReconnectionFeatureParameters.Defaults.ReconnectionTimeout),
        reader.TryReadParameter("RetryCount", ValueAttributeName, ReconnectionFeatureParameters.Defaults.RetryCount));
    }

    public void Save(IObjectStorageWriter writer)
    {
      Argument.IsNotNull(writer, "writer");
      Argument.IsNotNull(writer, nameof(writer));

      writer.WriteParameter("CyclicReconnection", ValueAttributeName, Parameters.CyclicReconnection);
      writer.WriteParameter("CyclicReconnectionTimeout", ValueAttributeName, Parameters.CyclicReconnectionTimeout);
      writer.WriteParameter("Reconnection", ValueAttributeName, Parameters.Reconnection);
      writer.WriteParameter("UpdateMatrixTimeout", ValueAttributeName, Parameters.UpdateMatrixTimeout);
      writer.WriteParameter("ReconnectionTimeout", ValueAttributeName, Parameters.ReconnectionTimeout);
      writer.WriteParameter("RetryCount", ValueAttributeName, Parameters.RetryCount);
    }

    public void SetDefaults()
    {
      Parameters = Defaults;
    }

    public ReconnectiontFeatureConfiguration()
    {
      Defaults = ReconnectionFeatureParameters.Defaults;
      // Set on the field, not the property, so construction raises no event.
      _parameters = Defaults;
    }
  }
}
