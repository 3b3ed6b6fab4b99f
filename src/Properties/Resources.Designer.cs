namespace SSCB_Demo.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SSCB_Demo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap tree_light_off
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tree_light_off"); }
        }

        internal static global::System.Drawing.Bitmap tree_light_on
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tree_light_on"); }
        }
    }
}
