using System.Drawing;
using System.Globalization;
using System.Resources;

namespace WatchBPOfficeLibrary.Properties
{
    /// <summary>
    /// Strongly typed access to the pictures of Resources.resx.
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("WatchBPOfficeLibrary.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static Bitmap zalterex_logo
        {
            get { return (Bitmap)ResourceManager.GetObject("zalterex_logo", resourceCulture); }
        }

        public static Bitmap body
        {
            get { return (Bitmap)ResourceManager.GetObject("body", resourceCulture); }
        }

        public static Bitmap WatchBP_Office_Central_logo
        {
            get { return (Bitmap)ResourceManager.GetObject("WatchBP_Office_Central_logo", resourceCulture); }
        }

        public static Bitmap WatchBP_Office_Afib_logo
        {
            get { return (Bitmap)ResourceManager.GetObject("WatchBP_Office_Afib_logo", resourceCulture); }
        }

        public static Bitmap WatchBP_Office_ABI_logo
        {
            get { return (Bitmap)ResourceManager.GetObject("WatchBP_Office_ABI_logo", resourceCulture); }
        }

        public static Bitmap Left_Ankle_Left_Brachial
        {
            get { return (Bitmap)ResourceManager.GetObject("Left_Ankle_Left_Brachial", resourceCulture); }
        }

        public static Bitmap Left_Ankle_Right_Brachial
        {
            get { return (Bitmap)ResourceManager.GetObject("Left_Ankle_Right_Brachial", resourceCulture); }
        }

        public static Bitmap Right_Ankle_Right_Brachial
        {
            get { return (Bitmap)ResourceManager.GetObject("Right_Ankle_Right_Brachial", resourceCulture); }
        }

        public static Bitmap Right_Ankle_Left_Brachial
        {
            get { return (Bitmap)ResourceManager.GetObject("Right_Ankle_Left_Brachial", resourceCulture); }
        }
    }
}
