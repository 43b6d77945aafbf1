/*
 * Checks that setting PdfViewer.PdfFilePath leaves exactly one AxAcroPDF child control whose Text
 * is that path.
 */
using System.IO;
using System.Linq;
using AxAcroPDFLib;
using Xunit;

namespace WpfApplication.Tests
{
    public class PdfViewerTests
    {
        [Fact]
        public void SettingPdfFilePathHandsTheFileToTheViewer()
        {
            string file = Path.Combine(Path.GetTempPath(), "other.pdf");
            var pdfViewer = new PdfViewer();

            pdfViewer.PdfFilePath = file;

            Assert.Equal(file, pdfViewer.Controls.OfType<AxAcroPDF>().Single().Text);
        }
    }
}
