namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 2306;
        /// <summary>
        /// Compile-time constants are copied into every assembly that reads them, so changing them
        /// means recompiling those assemblies.
        /// </summary>
        public const string VersionString = "0.9.02";
        // Minimum GMS Core version code required by the plugin.
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
