// Stand-in for the Windows Script Host Object Model (COM), which only Windows has. It writes the
// shortcut as plain text lines Name=value instead of a binary .lnk, so a run can read what the
// program computed.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string IconLocation { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        private readonly string pathLink;

        public WshShortcut(string pathLink)
        {
            this.pathLink = pathLink;
        }

        public string Description { get; set; }
        public string IconLocation { get; set; }
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Fails with DirectoryNotFoundException when the shortcut's folder does not exist.
        /// </summary>
        public void Save()
        {
            File.WriteAllLines(pathLink, new string[] {
                "Description=" + Description,
                "IconLocation=" + IconLocation,
                "TargetPath=" + TargetPath,
                "WorkingDirectory=" + WorkingDirectory });
        }
    }
}
