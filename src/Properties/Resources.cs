using System.Drawing;
using System.IO;
using System.Resources;

namespace Schedule_Shutdown_2.Properties
{
    /// <summary>
    /// The program's own resources from Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager =
            new ResourceManager("Schedule_Shutdown_2.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>The warning sound, a WAV stream for SoundPlayer.</summary>
        internal static UnmanagedMemoryStream notify
        {
            get { return resourceManager.GetStream("notify"); }
        }

        internal static Bitmap Background
        {
            get { return (Bitmap)resourceManager.GetObject("Background"); }
        }
    }
}
