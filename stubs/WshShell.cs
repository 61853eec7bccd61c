// Stand-in for the Windows Script Host's WshShell COM object, which Mono does not have: a shortcut
// here is a plain text file of its target, description and icon, one a line.
namespace IWshRuntimeLibrary
{
    using System.IO;

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new Shortcut { FullName = Path.GetFullPath(PathLink) };
        }

        private class Shortcut : IWshShortcut
        {
            public string FullName { get; set; }

            public string Description { get; set; }

            public string IconLocation { get; set; }

            public string TargetPath { get; set; }

            public void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FullName));
                File.WriteAllLines(FullName, new[] { TargetPath, Description, IconLocation });
            }
        }
    }
}
