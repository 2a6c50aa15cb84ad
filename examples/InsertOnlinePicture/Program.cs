using OnlineImageSearch;

using System;
using System.Windows;

namespace InsertOnlinePicture
{
    /// <summary>
    /// Does the host's part: creates the WPF Application, opens the gallery and prints what came
    /// back. Disposing the list deletes the downloaded files.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

            using (var images = OnlineGallery.ShowGallery(new[] { "image/jpeg", "image/png" }))
            {
                if (images.Count == 0)
                {
                    Console.WriteLine("No picture came back.");
                }
                foreach (var image in images)
                {
                    Console.WriteLine($"{image.Path} {image.MIME} {image.LicenseAbbreviation}");
                }
            }
        }
    }
}
