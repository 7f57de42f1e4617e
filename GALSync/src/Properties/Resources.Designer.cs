using System.Drawing;
using System.Resources;

namespace GALSync.Properties
{
    /// <summary>The images of Properties/Resources.resx (what Visual Studio's resource generator would write).</summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("GALSync.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap about { get { return (Bitmap)ResourceManager.GetObject("about"); } }
        internal static Bitmap close { get { return (Bitmap)ResourceManager.GetObject("close"); } }
        internal static Bitmap logging { get { return (Bitmap)ResourceManager.GetObject("logging"); } }
        internal static Bitmap rules { get { return (Bitmap)ResourceManager.GetObject("rules"); } }
        internal static Bitmap ruletest { get { return (Bitmap)ResourceManager.GetObject("ruletest"); } }
        internal static Bitmap setup { get { return (Bitmap)ResourceManager.GetObject("setup"); } }
        internal static Bitmap cancel { get { return (Bitmap)ResourceManager.GetObject("cancel"); } }
        internal static Bitmap save { get { return (Bitmap)ResourceManager.GetObject("save"); } }
        internal static Bitmap LannoTia { get { return (Bitmap)ResourceManager.GetObject("LannoTia"); } }
        internal static Bitmap help { get { return (Bitmap)ResourceManager.GetObject("help"); } }
    }
}
