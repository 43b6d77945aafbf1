using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WpfApplication
{
    public class PdfViewer : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private AxAcroPDFLib.AxAcroPDF axAcroPDF;
        /// <summary>
        /// The default file is looked up in the application's base directory, not the working
        /// directory.
        /// </summary>
        private string pdfFilePath = AppDomain.CurrentDomain.BaseDirectory+"getting_started.pdf";

        /// <summary>
        /// Gets or sets the full path of the displayed Pdf file. Use it to define or get it at runtime.
        /// <para>(Default value is the path of the application + "getting_started.pdf").</para>
        /// </summary>
        public string PdfFilePath
        {
            get { return pdfFilePath; }
            set
            {
                // The display is refreshed only when the value really changes. Setting the same
                // path again does nothing.
                if (pdfFilePath != value)
                {
                    pdfFilePath = value;
                    ChangeCurrentDisplayedPdf();
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PdfViewer()
        {
            InitializeComponent();
            // Called once so the default path takes effect without any setter call.
            ChangeCurrentDisplayedPdf();
        }

        private void ChangeCurrentDisplayedPdf()
        {
            axAcroPDF.LoadFile(pdfFilePath);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected void Dispose(bool disposing)
        {

        }

        #region Composant Designer

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.axAcroPDF = new AxAcroPDFLib.AxAcroPDF();
            this.SuspendLayout();
            this.axAcroPDF.Dock = DockStyle.Fill;
            this.Controls.Add(this.axAcroPDF);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
