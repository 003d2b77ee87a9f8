namespace JalleRio.ZendeNia.Win32.Properties
{
    /// <summary>
    /// Sterk getypeerde toegang tot de afbeeldingen in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("JalleRio.ZendeNia.Win32.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap FolderOpen => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderOpen", resourceCulture);

        internal static global::System.Drawing.Bitmap FolderOpenSmall => (global::System.Drawing.Bitmap)ResourceManager.GetObject("FolderOpenSmall", resourceCulture);

        internal static global::System.Drawing.Bitmap Gear64 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Gear64", resourceCulture);

        internal static global::System.Drawing.Bitmap Info => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Info", resourceCulture);

        internal static global::System.Drawing.Bitmap JobIcon => (global::System.Drawing.Bitmap)ResourceManager.GetObject("JobIcon", resourceCulture);
    }
}
