/*
 * Keeps a font as plain values (family name, style, size, unit, character set) and rebuilds a
 * System.Drawing.Font from them when asked. The font constructor copies these values from a given
 * font, and GetFont builds a font from the properties and caches it.
 */
namespace MileNex.Serialization {
    [System.Serializable]
    public class SerializableFont {
        /// <summary>
        /// Set by the constructor or by the first successful GetFont; property setters don't clear
        /// it, so later edits don't reach an already cached font.
        /// </summary>
        private System.Drawing.Font _Font;
        private string _FontFamily;
        private System.Drawing.FontStyle _FontStyle;
        private float _EmSize;
        private System.Drawing.GraphicsUnit _Unit;
        private byte _GdiCharSet;

        public SerializableFont() {
        }

        public SerializableFont(System.Drawing.Font f) {
            SetFont(f);
        }

        public string FontFamily {
            get { return _FontFamily; }
            set { _FontFamily = value; }
        }

        public System.Drawing.FontStyle FontStyle {
            get { return _FontStyle; }
            set { _FontStyle = value; }
        }

        public float EmSize {
            get { return _EmSize; }
            set { _EmSize = value; }
        }

        public System.Drawing.GraphicsUnit Unit {
            get { return _Unit; }
            set { _Unit = value; }
        }

        public byte GdiCharSet {
            get { return _GdiCharSet; }
            set { _GdiCharSet = value; }
        }

        public System.Drawing.Font GetFont() {
            // Builds only when nothing is cached and a family name exists, so it returns null
            // while FontFamily is null or empty.
            if (_Font == null && string.IsNullOrEmpty(FontFamily) == false)
                _Font = new System.Drawing.Font(FontFamily, EmSize, FontStyle, Unit, GdiCharSet);

            return _Font;
        }

        private void SetFont(System.Drawing.Font f) {
            _Font = f;
            // A null font leaves the values at their defaults.
            if (_Font != null) {
                FontFamily = _Font.FontFamily.Name;
                FontStyle = _Font.Style;
                EmSize = _Font.Size;
                Unit = _Font.Unit;
                GdiCharSet = _Font.GdiCharSet;
            }
        }
    }
}
