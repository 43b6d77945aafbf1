using System.Windows.Media;

namespace WpfApplication.ViewModels
{
    /// <summary>
    /// One accent of the theme combobox: its name and the brush shown as its swatch.
    /// </summary>
    public class AccentColorMenuData
    {
        public string Name { get; set; }
        public Brush ColorBrush { get; set; }
    }
}
