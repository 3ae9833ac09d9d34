/*
 * Holds one note's text, size, position and two color pairs, one for the text and one for the
 * label, as a read-only value object. The constructor takes every value at once and the properties
 * only read them back, so a note cannot change after it is built.
 */
using System.Drawing;

namespace StickTops
{
    public class NewNote
    {
        private Size stickSize;
        private Point stickPos;

        private Color textFore;
        private Color textBack;

        private Color labelFore;
        private Color labelBack;

        private string mainText;

        /// <summary>
        /// Arguments map by position, not by name: textfore and textback feed MainFore and
        /// MainBack, and lblfore and lblback feed LabelFore and LabelBack. No value is checked, so
        /// text may be null.
        /// </summary>
        public NewNote(string text, Size size, Point pos, Color textfore, Color textback, Color lblfore, Color lblback)
        {
            mainText = text;
            stickSize = size;
            stickPos = pos;
            textFore = textfore;
            textBack = textback;
            labelFore = lblfore;
            labelBack = lblback;
        }

        public string MainText
        {
            get
            {
                return mainText;
            }
        }

        public Color MainFore
        {
            get
            {
                return textFore;
            }
        }

        public Color MainBack
        {
            get
            {
                return textBack;
            }
        }

        public Color LabelFore
        {
            get
            {
                return labelFore;
            }
        }

        public Color LabelBack
        {
            get
            {
                return labelBack;
            }
        }

        public Size Size
        {
            get
            {
                return stickSize;
            }
        }

        public Point Pos
        {
            get
            {
                return stickPos;
            }
        }
    }
}
