namespace Solvator.Controls.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Properties/Resources.resx. The images there are blank placeholders.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Solvator.Controls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap running_24 => (Bitmap)ResourceManager.GetObject("running_24", Culture);

        internal static Bitmap topmost_24 => (Bitmap)ResourceManager.GetObject("topmost_24", Culture);

        internal static Bitmap win_resize_24 => (Bitmap)ResourceManager.GetObject("win_resize_24", Culture);
    }
}
