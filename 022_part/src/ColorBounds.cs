using System; struct ColorBounds { public float MinRed; public float MaxRed; public float MinGreen; public float MaxGreen; public float MinBlue; }
