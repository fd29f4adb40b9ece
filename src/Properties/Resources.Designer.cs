namespace FileRenamerSpecific.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("FileRenamerSpecific.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap OpenFolder_16x
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenFolder_16x"); }
        }

        internal static System.Drawing.Bitmap Undo_16x
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Undo_16x"); }
        }
    }
}
