/*
 * Gives the TabelEdit toolbar images by name from the embedded resources "TabelEdit.Resource1" in
 * this assembly. One ResourceManager is created on first use and cached. Each property passes its
 * own resource key to Get, which casts the object it finds to a Bitmap.
 */
namespace TabelEdit
{
    /// <summary>
    /// 图片资源 (Resource1.resx).
    /// </summary>
    internal class Resource1
    {
        /// <summary>
        /// The cache stays null until ResourceManager is first read, then holds the one manager for
        /// every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the embedded .resources name, namespace included.
                    // Otherwise every lookup fails at run time, not at compile time.
                    resourceMan = new global::System.Resources.ResourceManager("TabelEdit.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Get(string name)
        {
            // ResourceManager.GetObject returns null for an unknown key, so a wrong name gives a
            // null Bitmap, not an exception.
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        /// <summary>
        /// Each string must match its key in the .resx exactly, case and odd spellings included,
        /// such as "move__left" and "inportExcel". Renaming a key without changing this text makes
        /// that property return null.
        /// </summary>
        internal static global::System.Drawing.Bitmap new_file { get { return Get("new_file"); } }
        internal static global::System.Drawing.Bitmap table { get { return Get("table"); } }
        internal static global::System.Drawing.Bitmap save { get { return Get("save"); } }
        internal static global::System.Drawing.Bitmap Saveas { get { return Get("Saveas"); } }
        internal static global::System.Drawing.Bitmap textcolor { get { return Get("textcolor"); } }
        internal static global::System.Drawing.Bitmap lineColor { get { return Get("lineColor"); } }
        internal static global::System.Drawing.Bitmap bcolor { get { return Get("bcolor"); } }
        internal static global::System.Drawing.Bitmap combinetab { get { return Get("combinetab"); } }
        internal static global::System.Drawing.Bitmap splittab { get { return Get("splittab"); } }
        internal static global::System.Drawing.Bitmap move_up { get { return Get("move_up"); } }
        internal static global::System.Drawing.Bitmap move_down { get { return Get("move_down"); } }
        internal static global::System.Drawing.Bitmap move__left { get { return Get("move__left"); } }
        internal static global::System.Drawing.Bitmap move_right { get { return Get("move_right"); } }
        internal static global::System.Drawing.Bitmap Deletetab { get { return Get("Deletetab"); } }
        internal static global::System.Drawing.Bitmap inportExcel { get { return Get("inportExcel"); } }
        internal static global::System.Drawing.Bitmap Transparent { get { return Get("Transparent"); } }
        internal static global::System.Drawing.Bitmap Preview { get { return Get("Preview"); } }
    }
}
