/*
 * Shows messages and errors in two link-capable rich text boxes and drives a progress bar, and
 * also writes to a log4net logger. Each public call marshals its control update through
 * Control.Invoke using delegates built in the constructor, so callers may run on a worker thread.
 * Application.DoEvents is called around most updates so pending window messages are processed.
 * Errors are shown only once per text until ClearLog empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviTix.GeoDataModeler.Views;
using log4net;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.Framework;

namespace SelviTix.GeoDataModeler.Logging
{
    public class MultiLoggerNew : ILogger
    {
        /// <summary>
        /// Shared by all instances; it is created and log4net is configured once, in the static
        /// constructor, before any instance is used.
        /// </summary>
        private static readonly ILog _logger;

        static MultiLoggerNew()
        {
            _logger = LogManager.GetLogger(typeof(MultiLogger));
            // Loads log4net settings from the application's configuration file.
            log4net.Config.XmlConfigurator.Configure();
        }

        private List<string> MessageCache = new List<string>();
        private List<string> ErrorCache = new List<string>();
        private LinkableRichTextBox _errors;
        private LinkableRichTextBox _messages;
        private ProgressBar _progressbar;

        public MultiLoggerNew(LinkableRichTextBox errors, LinkableRichTextBox messages, ProgressBar progressBar)
        {
            this._errors = errors;
            this._messages = messages;
            this._progressbar = progressBar;
            // These delegates are passed to Control.Invoke, which runs them on the thread that
            // owns the target control.
            myDelegate = new AppendText(AppendTextFunction);
            mySetMaxDelegate = new SetMaximumDelegate(SetMaxFunction);
            mySetValueDelegate = new SetValueDelegate(SetValueFunction);
            myClearDelegate = new ClearDelegate(ClearTextBox);
        }

        public delegate void AppendText(LinkableRichTextBox textBox, string value);
        public delegate void SetMaximumDelegate(ProgressBar prg, int value);
        public delegate void SetValueDelegate(ProgressBar prg, int value);
        public delegate void ClearDelegate(LinkableRichTextBox textBox);

        public AppendText myDelegate;
        public SetMaximumDelegate mySetMaxDelegate;
        public SetValueDelegate mySetValueDelegate;
        public ClearDelegate myClearDelegate;

        public void ClearTextBox(LinkableRichTextBox textBox)
        {
            textBox.Clear();
        }

        public void AddCategoryHeader(string message)
        {
        }

        public void SetMaxFunction(ProgressBar prg, int value)
        {
            prg.Maximum = value;
        }

        public void SetValueFunction(ProgressBar prg, int value)
        {
            // Clamps to the bar's maximum, since assigning a Value above Maximum throws; for
            // example, with Maximum 100 a value of 150 becomes 100.
            if (value > prg.Maximum) value = prg.Maximum;
            prg.Value = value;
        }

        public void AppendTextFunction(LinkableRichTextBox tb, string value)
        {
            // Text between <link> and </link> becomes a clickable link: the odd-numbered pieces are
            // the linked parts. For example, "see <link>x</link> now" splits into "see ", "x" and
            // " now", and only "x" is linked; a leading tag gives an empty first piece.
            string[] s = value.Split(new string[] { "<link>", "</link>" }, StringSplitOptions.None);
            Boolean isLink = false;
            foreach (string t in s)
            {
                if (!isLink)
                {
                    tb.AppendText(t);
                }
                else
                {
                    tb.AppendLink(t, t);
                }
                isLink = !isLink;
            }
            // Ends every entry with a newline, so each message occupies its own line.
            tb.AppendText("\n");
        }

        public void AddMessage(string message)
        {
            // Processing pending window messages before and after the append lets the form repaint
            // between log entries.
            Application.DoEvents();
            AppendMessage(_messages, message);
            Application.DoEvents();
            // The text is always shown in the message box; only the log4net copy depends on the
            // Info level.
            if(_logger.IsInfoEnabled)_logger.Info(message);
        }

        private void AppendMessage(LinkableRichTextBox tb, string value)
        {

            // Invoke blocks until the append has run on the control's thread.
            tb.Invoke(myDelegate, new object[] { tb, value });

        }

        public void AddError(string error, Exception ex = null)
        {
            Application.DoEvents();
            // Duplicate error text is shown only once until ClearLog, but log4net still receives
            // every occurrence.
            if (!ErrorCache.Contains(error))
            {
                ErrorCache.Add(error);
                AppendMessage(_errors, error);
            }
            Application.DoEvents();
            if (_logger.IsErrorEnabled)
            {
                // The exception details go only to the log4net entry, not to the on-screen error
                // box.
                if (ex != null) error = error + ": " + ex.ToString();
                _logger.Error(error);
            }
        }


        public void SetMaximum(int value)
        {
            Application.DoEvents();
            _progressbar.Invoke(mySetMaxDelegate, new object[] { _progressbar, value });
            Application.DoEvents();
        }

        public void SetValue(int value)
        {
            Application.DoEvents();
            _progressbar.Invoke(mySetValueDelegate, new object[] { _progressbar, value });
            Application.DoEvents();
        }

        public void SetValueToMax()
        {
        }

        public void AddMessage<T>(string message, MetadataRep<T> metarep)
        {
            // Appends the change source, so "Column dropped" with ChangeSource "import" becomes
            // "Column dropped because of import"; a null or empty source leaves the message
            // unchanged.
            if (!string.IsNullOrEmpty(metarep.ChangeSource)) message = message + " because of " + metarep.ChangeSource;
            AddMessage(message);
        }

        public void AddError<T>(string error, MetadataRep<T> metarep, Exception ex = null)
        {
            if (!string.IsNullOrEmpty(metarep.ChangeSource)) error = error + " because of " + metarep.ChangeSource;
            AddError(error, ex);
        }

        public void AddDebug(string message)
        {
            // There is no level check here; log4net drops the call itself when Debug is disabled.
            _logger.Debug(message);
        }

        public void ClearLog()
        {
            Application.DoEvents();
            _messages.Invoke(myClearDelegate, new object[] { _messages });
            _errors.Invoke(myClearDelegate, new object[] { _errors });
            Application.DoEvents();
            // Emptying ErrorCache lets errors already shown once appear again after the clear.
            MessageCache.Clear();
            ErrorCache.Clear();
        }

        public void AddWarning(string warning)
        {
        }

        public void AddWarning<T>(string warning, MetadataRep<T> metarep)
        {
        }

        public void AddInstruction(string instruction)
        {
        }

        public void AddInstruction<T>(string instruction, MetadataRep<T> metarep)
        {
        }
    }
}
