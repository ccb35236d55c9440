namespace Licensing
{
    /// <summary>
    /// Dialog shown when the license cannot be verified.
    /// </summary>
    internal partial class LicenseDialog :
        System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label_err;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.LinkLabel linkLabel_notLicensed;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Initializes a new instance of the LicenseDialog class.
        /// </summary>
        public LicenseDialog()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
