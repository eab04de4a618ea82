// The program's resources (Resources.resx), in the form of the resource designer's generated class.
namespace TelviMex.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TelviMex.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap icone_maritimo_small
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("icone_maritimo_small"))); }
        }

        internal static global::System.Drawing.Bitmap icone_rodoviario_small
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("icone_rodoviario_small"))); }
        }
    }
}
