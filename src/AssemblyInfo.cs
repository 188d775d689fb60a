using System;

namespace SilverlightControls
{
    /// <summary>
    /// The versions that App.Init logs and the About window shows.
    /// </summary>
    public class AssemblyInfo
    {
        private Version assemblyVersion = typeof(AssemblyInfo).Assembly.GetName().Version;
        private Version clrVersion = Environment.Version;

        public Version AssemblyVersion
        {
            get { return assemblyVersion; }
        }

        public Version CLRVersion
        {
            get { return clrVersion; }
        }
    }
}
