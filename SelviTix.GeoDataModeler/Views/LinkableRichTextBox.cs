/*
 * A rich text box that appends plain, colored and clickable link text, keeping a list of the
 * character ranges where links were placed. Mouse movement looks up the range under the pointer,
 * switches the cursor to a hand and remembers that link, and a left click then launches the
 * remembered target. The link list is only filled by AppendLink and emptied by Clear, so its
 * offsets match the text only while text is added at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SelviTix.GeoDataModeler.Views
{
    public class LinkableRichTextBox : RichTextBox
    {
        /// <summary>
        /// Holds one link as absolute character offsets into Text, recorded when it was appended,
        /// plus the target to launch.
        /// </summary>
        private class LinkInfo
        {
            public int CursorStart { get; set; }
            public int CursorEnd { get; set; }
            public string LinkTarget { get; set; }
        }
        List<LinkInfo> _cursorPairs = new List<LinkInfo>();
        /// <summary>
        /// Set by the mouse-move handler and read by the click handler, so a click acts on whatever
        /// link the pointer last moved over.
        /// </summary>
        LinkInfo _currentLink = null;

        public LinkableRichTextBox()
        {
            SelectionFont = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
            SelectionColor = Color.Black;
            MouseMove += LinkableRichTextBox_MouseMove;
            MouseClick += LinkableRichTextBox_MouseClick;
            AutoScroll = true;
            this.TextChanged += LinkableRichTextBox_TextChanged;
        }

        public bool AutoScroll { get; set; }

        /// <summary>
        /// Keeps newly appended text in view while AutoScroll is true.
        /// </summary>
        private void LinkableRichTextBox_TextChanged(object sender, EventArgs e)
        {
            if (AutoScroll)
                ScrollToCaret();
        }

        void LinkableRichTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only acts if the last mouse move found a link, and any exception from launching
                // the target is ignored.
                if (null != _currentLink)
                {
                    try
                    {
                        Process.Start(_currentLink.LinkTarget);
                    }
                    catch (Exception) { }
                }
            }
        }


        /// <summary>
        /// Handle mouse moving: 
        /// it changes the cursor to a hand cursor when you are over a 
        /// link and changes it back when it's appropriate... 
        /// </summary>
        void LinkableRichTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            //Obtain the char index of the character under the 
            //Mouse pointer... 
            int mousePointerCharIndex = this.GetCharIndexFromPosition(e.Location);

            // Ranges are half-open, so a link appended at length 10 with text "abc" gets 10 to 13
            // and matches indices 10, 11 and 12; the first matching link wins.
            LinkInfo foundLink = (from w in _cursorPairs where mousePointerCharIndex >= w.CursorStart && mousePointerCharIndex < w.CursorEnd select w).FirstOrDefault();
           
            if (null != foundLink )
            {
                Cursor = Cursors.Hand;
                this._currentLink = foundLink;
            }
            else
            {
                Cursor = Cursors.Default;
                _currentLink = null;
            }
        }

        /// <summary>
        /// This is how you insert links into the text. 
        /// </summary>
        public void AppendLink(string linkTarget, string linkText)
        {
            // Moving the caret to the end makes the following SelectedText assignment append
            // rather than overwrite, and that end index becomes the link's start.
            SelectionStart = Text.Length;
            int startpos = SelectionStart;

            SelectionFont = new Font(Font.FontFamily, Font.Size, FontStyle.Underline);
            SelectionColor = Color.Blue;
            SelectedText = linkText;
            int endpos = startpos + linkText.Length;
            _cursorPairs.Add(
              new LinkInfo
              {
                  CursorStart = startpos,
                  CursorEnd = endpos,
                  LinkTarget = linkTarget
              });
            // Restores regular black styling so text appended or typed after the link is not
            // underlined and blue.
            SelectionFont = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
            SelectionColor = Color.Black;
        }
        private int position = 0;
        private int sellength = 0;
        public void AppendText( string text,Color textColor)
        {
            // The caret is moved to the end before writing, so the inserted text always lands
            // after the existing content in the given color.
            position = this.SelectionStart;
            sellength = this.SelectionLength;
            this.SelectionStart = this.Text.Length;
            this.SelectionFont = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
            this.SelectionColor = textColor;
            this.SelectedText = text;
        }
        /// <summary>
        /// Empties the link list too, so ranges from old text cannot match the new text.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            _cursorPairs.Clear();
            _currentLink = null;
        }
    }
}
