// Stand-in for Adobe Reader's PDF ActiveX control, a Windows COM renderer that cannot run here:
// a plain WinForms control that shows the path of the file it was given instead of its pages.
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Label
    {
        public void LoadFile(string fileName)
        {
            Text = fileName;
        }
    }
}
