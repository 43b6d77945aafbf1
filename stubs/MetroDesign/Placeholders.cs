// Placeholders of the stand-in MetroDesign library: the program imports these namespaces but
// calls nothing in them yet, so each holds one internal type that lets its using compile.
namespace MetroDesign.Controls
{
    internal class Placeholder
    {
    }
}

namespace MetroDesign.WindowsControls
{
    internal class Placeholder
    {
    }
}
