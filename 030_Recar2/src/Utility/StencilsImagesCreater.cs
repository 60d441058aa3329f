/*
 * Renders one sample plate image for every stencil of every model known to a newly created kernel,
 * and saves it under a subdirectory named by the model id. The kernel uses default initialization
 * parameters and is disposed at the end. Each image is drawn by a PlateImage set to the stencil's
 * sample number and to the configured colour, opacity and size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Dalledor;
using Recar2.Controls;
using Recar2.Core;

namespace Recar2.Utility
{
    public sealed class StencilsImagesCreater
    {
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Png;
        public int ImageWidth { get; set; } = 400;
        public int ImageHeight { get; set; } = 200;
        public Color BackColor { get; set; } = Color.Transparent;
        public float Opacity { get; set; } = 1.0f;
        
        public void SaveImages(string destDirectory)
        {
            Verify.Argument.IsNeitherNullNorEmpty(destDirectory, nameof(destDirectory));

            using (var kernel = new Core.Kernel(new KernelInitializationParameters()))
            {
                var models = kernel.ModelsSettings.Models;
                foreach (var model in models)
                {
                    var stencils = model.Stencils;
                    foreach (var stencil in stencils)
                    {
                        var locDir = Path.Combine(destDirectory, model.Id);
                        // The model directory is created only when it does not already exist.
                        if (!Directory.Exists(locDir)) Directory.CreateDirectory(locDir);

                        using (var pi = new PlateImage())
                        {
                            pi.StencilId = stencil.Id;
                            pi.Number = stencil.Description.Sample;
                            pi.BackColor = BackColor;
                            pi.Opacity = Opacity;
                            using (var map = new Bitmap(ImageWidth, ImageHeight))
                            {
                                using (var g = Graphics.FromImage(map))
                                    pi.Paint(g, new Rectangle(0, 0, map.Width, map.Height));

                                // The extension is the lower-cased format name, so with the
                                // default settings stencil X of model M is written as M/X.png.
                                var filename = Path.Combine(locDir, $"{stencil.Id}.{ImageFormat.ToString().ToLower()}");
                                map.Save(filename, ImageFormat);
                            }
                        }
                    }
                }
            }
        }
    }
}
