/*
 * Rewrites the number of a plate whose stencil belongs to the model with Id "ru", replacing Latin
 * capitals with look-alike Cyrillic lowercase letters one character at a time. Plates of other
 * models, or whose stencil matches no model, come back as the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using Dalledor.Verify;
using Recar2.Algorithms;

namespace Recar2.Core
{
  /// <summary>
  /// Класс отвечает за кодировку текста номера.
  /// </summary>  
  internal sealed class PlateDenormalizer
  {
    private readonly IModelProvider _modelProvider;
    /// <summary>
    /// Characters not in the table, such as digits, pass through unchanged, so "A123BC" becomes
    /// "а123вс".
    /// </summary>
    private static readonly Dictionary<char, char> ConversionTable = new Dictionary<char, char>
    {
      ['A'] = 'а',
      ['B'] = 'в',
      ['E'] = 'е',
      ['K'] = 'к', 
      ['M'] = 'м', 
      ['H'] = 'н', 
      ['O'] = 'о', 
      ['P'] = 'р', 
      ['C'] = 'с',
      ['T'] = 'т', 
      ['Y'] = 'у', 
      ['X'] = 'х'
    };
    
    public PlateDenormalizer(IModelProvider modelProvider)
    {
      Argument.IsNotNull(modelProvider, nameof(modelProvider));
      _modelProvider = modelProvider;
    }

    public Plate ConvertToCyrillic(Plate plate)
    {
      // Takes the first model listing the plate's stencil id; if none matches, the result is null
      // and model?.Id then fails the "ru" test.
      var model = _modelProvider.PlateModels.FirstOrDefault(m => m.Stencils.Any(s => s.Id == plate.Stencil));

      if (model?.Id == "ru")
      {
        string number = ConvertPlateNumber(plate.Number);
        return new Plate(number, plate.Stencil, plate.Region, plate.Estimate);
      }

      return plate;
    }

    private static string ConvertPlateNumber(string plateNumber)
    {
      char[] chars = new char[plateNumber.Length];
      for (int i = 0; i < chars.Length; i++)
        chars[i] = ConvertSymbol(plateNumber[i]);

      return new string(chars);
    }

    private static char ConvertSymbol(char symbol)
    {
      return ConversionTable.TryGetValue(symbol, out char outSymbol) ? outSymbol : symbol;
    }
  }
}
