using Dalledor.Localization;


namespace Recar2.Algorithms
{
  /// <summary>
  /// Localized labels for these values are looked up in this scope by each member's StringId.
  /// </summary>
  [LocalizationScope("Recar2.RecogStencil.ZoneSearchMethod")]
  public enum ZoneSearchMethod
  {
    /// <summary>
    /// Первый удачный
    /// </summary>
    [StringId("FirstGood")]
    FirstGood,

    /// <summary>
    /// Обработать все картинки
    /// </summary>
    [StringId("ProcessAll")]
    ProcessAll
  }
}
