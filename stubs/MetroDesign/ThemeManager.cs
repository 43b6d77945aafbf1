// Stand-in for the MetroDesign WPF theme library, which no package registry serves: only the
// accents that the program's view model reads, each a name and an "AccentColorBrush", and the
// one call that applies an accent to the application.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace MetroDesign
{
    public class Accent
    {
        public string Name { get; set; }
        public ResourceDictionary Resources { get; set; }

        public Accent(string name, Color color)
        {
            Name = name;
            Resources = new ResourceDictionary { { "AccentColorBrush", new SolidColorBrush(color) } };
        }
    }

    public static class ThemeManager
    {
        public static IList<Accent> Accents { get; } = new List<Accent>
        {
            new Accent("Blue", Color.FromRgb(0x1B, 0xA1, 0xE2)),
            new Accent("Green", Color.FromRgb(0x60, 0xA9, 0x17)),
            new Accent("Orange", Color.FromRgb(0xFA, 0x68, 0x00)),
            new Accent("Red", Color.FromRgb(0xE5, 0x14, 0x00)),
            new Accent("Purple", Color.FromRgb(0x6A, 0x00, 0xFF)),
        };

        /// <summary>
        /// Puts the named accent's resources into the application's resources, so every
        /// DynamicResource on them takes the new colour.
        /// </summary>
        public static void ChangeAccent(Application application, string accentName)
        {
            var accent = Accents.First(a => a.Name == accentName);
            foreach (object key in accent.Resources.Keys)
            {
                application.Resources[key] = accent.Resources[key];
            }
        }
    }
}
