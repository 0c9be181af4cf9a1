/*
 * Holds public fields with default values and no methods, so code holding an instance reads and
 * writes them directly.
 */
using System.Windows.Forms;
using System.Drawing;

namespace IXRIRA {
    public class Form2_mini {
        /// <summary>
        /// Every string field starts empty rather than null, so a new instance can be read without
        /// null checks.
        /// </summary>
        public string all = "";
        public bool undeleted = false;
        public bool erased = false;
        public bool erased_cap_file = false;

        public string title = "";
        public string text = "";
        public ContentAlignment text_align = ContentAlignment.TopLeft;
        /// <summary>
        /// Text starts black on ivory, aligned top left.
        /// </summary>
        public Color fore_color = Color.Black;
        public Color back_color = Color.Ivory;
        public string image_file = "";
        public string app = "";
        public string app_arg = "";
        public string special_tab = "";
        public string special_tokei = "";
        public string special_cpu = "";
        public string special_memory = "";
        public string special_URL = "";
        public string date_write = "";
        public string date_delete = "";
    }
}
