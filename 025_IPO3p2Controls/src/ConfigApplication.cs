using System.Windows.Forms;
using System.Drawing;

namespace IPO3p2Controls
{
    // available status options
    internal enum eActive
    {
        notActive =  1, 
        Active = 2,
        Limited = 3,
    }
    // class for the display of limited application rights
    internal class ConfigApplication
    {
        private eActive m_Status;
        private string m_Description;
        private string m_Hint;

        /// <summary>
        /// Shared by every instance, so replacing it changes the images of all entries.
        /// </summary>
        public static System.Windows.Forms.ImageList rightsImages;

        // status of the application
        public eActive Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                m_Status = value;
            }
        }
        // gives the image output to the relevant image of the corresponding status
        public Image StatusImage
        {
            get
            {
                switch (this.Status)
                {
                    case eActive.Limited:
                        // Each status is mapped to a fixed slot in the shared list, so
                        // rightsImages must be assigned and hold at least three images before any
                        // StatusImage is read.
                        return rightsImages.Images[2];
                    case eActive.Active:
                        return rightsImages.Images[1];
                    default:
                        // notActive and any value outside the enum fall through to the first
                        // image.
                        return rightsImages.Images[0];
                }
            }
        }
        // description of the application
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        // hint text if only partial activation is available
        public string Hint
        {
            get
            {
                // The stored hint is kept when the status changes, so it reappears if the status
                // is set back to Limited.
                if (this.Status != eActive.Limited)
                {
                    return "";
                }
                return m_Hint;
            }
            set
            {
                m_Hint = value;
            }
        }
        // constructor without parameters
        internal ConfigApplication()
        {
            m_Description = "";
            m_Hint = "";
            // notActive is 1, so a default enum value of 0 is never produced here.
            m_Status = eActive.notActive;
        }
        // constructor with parameters for content
        internal ConfigApplication(string Description, string Hint, eActive Active)
        {
            m_Description = Description;
            m_Hint = Hint;
            m_Status = Active;
        }

        // return the description for display in combobox
        public override string ToString()
        {
            // A null description from the second constructor is returned unchanged.
            return m_Description;
        }
    }
}
