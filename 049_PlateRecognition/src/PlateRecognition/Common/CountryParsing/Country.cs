/*
 * Serializable country and plate stencil descriptions. Country keeps its id and name fixed and
 * leaves the other descriptive fields settable; Stencil converts the given image to PNG bytes at
 * construction, so it holds only a byte array instead of the image.
 */
using System;

namespace PlateRecognition.Common.CountryParsing
{
  [Serializable]
  [AlarusSerializable]
  public class Country
  {
    private readonly string _id;
    private readonly string _name;
    public int CountryHeadNumber;
    
    public string Id => _id;
    public string Name => _name;

    public string CountryHeadName { get; set; }
    public string CountryName { get; set; }
    public int CountryNumber { get; set; }
    public string FullPath { get; set; }

    public Country( string id , string name )
    {
      _id = id;
      _name = name;
    }
  }

  [Serializable]
  [AlarusSerializable]
  public class Stencil
  {
    private readonly string _countryId;
    private readonly string _id;
    private readonly byte[] _imageBytes;

    public string CountryId => _countryId;
    public string Id => _id;
    public byte[] ImageBytes => _imageBytes;
    
    public int TemplateNumber { get; set; }

    public Stencil( string id , string countryId , System.Drawing.Image image )
    {
      _id = id;
      _countryId = countryId;
      // The image is written as PNG into memory and copied out with ToArray; a null image throws
      // here.
      var stream = new System.IO.MemoryStream();
      image.Save( stream , System.Drawing.Imaging.ImageFormat.Png );
      _imageBytes = stream.ToArray();
    }
  }
}
