using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Util;

/// <summary>
/// What a test server's face database needs: the server's Firebird account in its data folder's ArchiveConfig.xml
/// (Debian's Firebird 3 on 127.0.0.1:3050, started by .ci/run; SYSDBA's password from /etc/firebird/3.0/SYSDBA.password),
/// and face photos: a picture of one colour with a face of another at its place.
/// </summary>
internal static class FaceDatabaseSetup
{
    /// <summary>Sets the account in the archive's configuration (made when missing).</summary>
    public static void WriteFirebirdAccount(string dataFolder)
    {
        string file = Path.Combine(dataFolder, "ArchiveConfig.xml");
        ArchiveConfig config = ArchiveConfig.Deserialize(file, file) ?? new ArchiveConfig(file, Guid.NewGuid());
        config.FirebirdConfig.Password = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").Single(line => line.StartsWith("ISC_PASSWORD=")).Split('"')[1];
        XmlConfigFile.Write(config, file);
    }

    public static byte[] Photo(Color background, Color face, int left, int top)
    {
        using (var picture = new Bitmap(120, 160))
        using (var stream = new MemoryStream())
        {
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                graphics.Clear(background);
                graphics.FillEllipse(new SolidBrush(face), left, top, 60, 80);
                graphics.FillRectangle(Brushes.White, left + 15, top + 25, 10, 6);
            }
            picture.Save(stream, ImageFormat.Jpeg);
            return stream.ToArray();
        }
    }
}
