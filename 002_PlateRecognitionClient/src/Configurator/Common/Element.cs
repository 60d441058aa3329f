namespace PlateRecognition.Client.Configurator.Common
{
    /// <summary>
    /// The point where the user started drawing a zone on the zone editor's canvas.
    /// </summary>
    internal class Element
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
