namespace BrariVex.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("BrariVex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap logo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap page
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page", resourceCulture); }
        }

        internal static System.Drawing.Bitmap folder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap preview
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("preview", resourceCulture); }
        }

        internal static System.Drawing.Bitmap use_template
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("use_template", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Logout_icon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Logout_icon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Save_Email
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Save_Email", resourceCulture); }
        }

        internal static System.Drawing.Bitmap open_record
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("open_record", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }

        internal static System.Drawing.Bitmap refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static System.Drawing.Bitmap login
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login", resourceCulture); }
        }
    }
}
