using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace VintaSoft.Tiff
{
    /// <summary>
    /// A document of pages kept in a TIFF or PDF file, licensed by VintaSoftLicenseProvider.
    /// </summary>
    [LicenseProvider(typeof(VintaSoftLicenseProvider))]
    public class VSTiff : IDisposable
    {
        private string m_sPath;
        private List<Bitmap> m_Pages;
        private List<Image> m_Added = new List<Image>();
        private Image m_Image;
        private string m_sUser;
        private string m_sEmail;
        private string m_sCode;

        /// <summary>
        /// Opens the TIFF or PDF at path, or an empty document to be written there.
        /// </summary>
        public VSTiff(string path)
        {
            LicenseManager.Validate(typeof(VSTiff), this);
            m_sPath = path;
            m_Pages = File.Exists(path) ? PageFile.Load(path) : new List<Bitmap>();
        }

        /// <summary>
        /// Keeps the licensee; it unlocks nothing.
        /// </summary>
        public void Register(string user, string email, string code)
        {
            m_sUser = user;
            m_sEmail = email;
            m_sCode = code;
        }

        public int numImages
        {
            get { return m_Pages.Count; }
        }

        /// <summary>
        /// The image IsBlankImage looks at.
        /// </summary>
        public Image image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }

        public Image GetImage(int index)
        {
            return m_Pages[index];
        }

        /// <summary>
        /// Appends page index to the TIFF at path, making it when missing.
        /// </summary>
        public bool SaveImage(int index, string path)
        {
            PageFile.Append(path, new Image[] { m_Pages[index] });
            return true;
        }

        /// <summary>
        /// Appends a page to this document; Dispose writes it.
        /// </summary>
        public bool AddImage(Image img)
        {
            if (img == null)
            {
                return false;
            }
            m_Added.Add(img);
            m_Pages.Add(new Bitmap(img));
            return true;
        }

        /// <summary>
        /// True when at most noiseLevel percent of the pixels of image are dark.
        /// </summary>
        public bool IsBlankImage(float noiseLevel)
        {
            return PageFile.IsBlank(m_Image, noiseLevel);
        }

        /// <summary>
        /// Writes the pages added and lets go of the file and the image.
        /// </summary>
        public void Dispose()
        {
            if (m_Added.Count > 0)
            {
                PageFile.Append(m_sPath, m_Added);
                m_Added.Clear();
            }
            if (m_Image != null)
            {
                m_Image.Dispose();
                m_Image = null;
            }
        }
    }
}
