/*
 * Shows log output in two rich text boxes, a progress bar and a toolstrip label, and copies each
 * message to log4net. Each UI update goes through Control.Invoke with a delegate built once in the
 * constructor, so the change runs on the thread that owns the target control; Invoke needs that
 * control's handle to exist. Most public methods pump the message loop with Application.DoEvents
 * before and after the update. Errors are shown only once per distinct text until ClearLog empties
 * ErrorCache. The MetadataRep overloads add " because of " and ChangeSource to the text, then hand
 * it to the plain overload.
 */
using SelviTix.Modeler.Core;

using System;
using System.Collections.Generic;
using SelviTix.Modeler.Core.Framework;
using log4net;
using System.Drawing;
using SelviTix.GeoDataModeler.Views;
using SelviTix.Modeler.Core.Config;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace SelviTix.GeoDataModeler.Logging
{
    public class MultiLoggerNew2 : ILogger
    {
        /// <summary>
        /// One log4net logger is shared by every instance of this class.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(typeof(MultiLogger));
        private LinkableRichTextBox _errors;
        private LinkableRichTextBox _messages;
        private ProgressBar _progressbar;
        private ToolStripLabel _categoryLabel; 

        public MultiLoggerNew2( LinkableRichTextBox errors, LinkableRichTextBox messages, ProgressBar progressBar,ToolStripLabel categoryLabel)
        {
            _errors = errors;
            _messages = messages;
            _progressbar = progressBar;
            _categoryLabel = categoryLabel; 
            // These delegate instances are reused by every Invoke call below, so no delegate is
            // allocated per message.
            myDelegate = new AppendText(AppendTextFunction);
            mySetMaxDelegate = new SetMaximumDelegate(SetMaxFunction);
            mySetValueDelegate = new SetValueDelegate(SetValueFunction);
            myClearDelegate = new ClearDelegate(ClearTextBox);
            mySetTextDelegate = new SetTextDelegate(SetText); 
        }

        public AppendText myDelegate;
        public SetMaximumDelegate mySetMaxDelegate;
        public SetValueDelegate mySetValueDelegate;
        public ClearDelegate myClearDelegate;
        public SetTextDelegate mySetTextDelegate; 
        /// <summary>
        /// Runs once before the first instance is built or static member is used, so log4net is
        /// configured from the application config before anything is logged.
        /// </summary>
        static MultiLoggerNew2()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Only ErrorCache is read. AddError checks it for duplicates, and ClearLog empties both
        /// lists.
        /// </summary>
        List<string> MessageCache = new List<string>();
        List<string> ErrorCache = new List<string>();

        public delegate void AppendText(LinkableRichTextBox textBox, string value, Color textColor);
        public delegate void ClearDelegate(LinkableRichTextBox textBox);

        public delegate void SetMaximumDelegate(ProgressBar prg, int value);

        public delegate void SetValueDelegate(ProgressBar prg, int value);
        public delegate void SetTextDelegate(ToolStripLabel label, string value);

        public void ClearTextBox(LinkableRichTextBox textBox)
        {
            textBox.Clear();
        }
        public void AddCategoryHeader(string message)
        {

            System.Windows.Forms.Application.DoEvents();
            // The update is invoked through the progress bar because ToolStripLabel is a
            // ToolStripItem and not a Control, so it has no Invoke of its own. This runs the label
            // change on the progress bar's UI thread.
            _progressbar.Invoke(mySetTextDelegate, _categoryLabel, message); 
            System.Windows.Forms.Application.DoEvents();
        }
        public void SetMaxFunction(ProgressBar prg, int value)
        {
            prg.Maximum = value;
        }
        public void SetValueFunction(ProgressBar prg, int value)
        {
            // Only the upper bound is clamped. For example, 120 with Maximum 100 sets Value to
            // 100.
            if (value > prg.Maximum) value = prg.Maximum;
            prg.Value = value;
        }
        public void SetText(ToolStripLabel lb, string value)
        {
            lb.Text = value; 
        }
        /// <summary>
        /// Text inside &lt;link&gt;...&lt;/link&gt; becomes a clickable link showing its own text.
        /// Split yields segments alternating plain and link; a leading tag gives an empty first
        /// segment, so isUrl always starts false. "a&lt;link&gt;b&lt;/link&gt;c" gives "a",
        /// link "b", "c".
        /// </summary>
        public void AppendTextFunction(LinkableRichTextBox tb, string value, Color textColor)
        {
      
            var parts = value.Split(new string[] { "<link>","</link>" }, StringSplitOptions.None);
            bool isUrl = false;


            foreach ( var part in parts)
            {
                if(!isUrl)
                {
                    tb.AppendText(part,textColor);
                }
                else
                {
                    tb.AppendLink(part, part); 
                }


                isUrl = !isUrl;
            }
            // This overload takes no colour. Each call ends with a newline, so every message gets
            // its own line.
            tb.AppendText("\n");
            

         

        }
        public void AddMessage(string message)
        {

            System.Windows.Forms.Application.DoEvents();
            AppendMessage(_messages,  message, Color.Black);
            System.Windows.Forms.Application.DoEvents();
            // The UI append happens whether or not Info is enabled. Only the log4net copy depends
            // on the level.
            if (_logger.IsInfoEnabled)
                _logger.Info(message);
        }
        
        private void AppendMessage(LinkableRichTextBox tb, string value, Color textColor)
        {

            // Invoke is synchronous, so the caller waits until the text has been appended on the
            // UI thread.
            tb.Invoke(myDelegate, tb, value, textColor);
        }
        public void AddError(string error, Exception ex = null)
        {

            System.Windows.Forms.Application.DoEvents();
            // The check uses the text only, before any exception detail is added. If "X failed" is
            // reported twice, it is shown once, but log4net gets both calls.
            if (!ErrorCache.Contains(error))
            {
                ErrorCache.Add(error);
                
                // The same error goes red into the message box and black into the error box.
                AppendMessage(_messages,  error, Color.Red);
                AppendMessage(_errors,  error, Color.Black);
                
            }
            System.Windows.Forms.Application.DoEvents();
            if (_logger.IsErrorEnabled)
            {
                // Exception details go only to log4net. The UI shows just the error text.
                if (ex != null)
                    error = error + ": " + ex.ToString();
                _logger.Error(error);
            }
        }
        public void SetMaximum(int value)
        {
            System.Windows.Forms.Application.DoEvents();
            _progressbar.Invoke(mySetMaxDelegate, _progressbar, value); 
            System.Windows.Forms.Application.DoEvents();
        }
        public void SetValue(int value)
        {
            System.Windows.Forms.Application.DoEvents();
            _progressbar.Invoke(mySetValueDelegate, _progressbar, value);
            System.Windows.Forms.Application.DoEvents();
        }
        public void SetValueToMax()
        {
           
        }
        /// <summary>
        /// If ChangeSource is null or empty, the message passes through unchanged. Otherwise
        /// "Saved" with source "Import" becomes "Saved because of Import".
        /// </summary>
        public void AddMessage<T>(string message, MetadataRep<T> metarep)
        {

            if (!string.IsNullOrEmpty(metarep.ChangeSource))
                message = message + " because of " + metarep.ChangeSource;
            AddMessage(message);
        }
        public void AddError<T>(string error, MetadataRep<T> metarep, Exception ex = null)
        {
            if (!string.IsNullOrEmpty(metarep.ChangeSource))
                error = error + " because of " + metarep.ChangeSource;
            AddError(error, ex);
        }

        /// <summary>
        /// Goes only to log4net, with no UI update or DoEvents. log4net itself decides from the
        /// level whether to write it.
        /// </summary>
        public void AddDebug(string message)
        {
            _logger.Debug(message);
        }

        

        public void ClearLog()
        {
            System.Windows.Forms.Application.DoEvents();
            // The message box is cleared before the error box. After this, emptying ErrorCache
            // lets earlier errors appear again.
            _messages.Invoke(myClearDelegate,_messages);
            _errors.Invoke(myClearDelegate, _errors); 

            System.Windows.Forms.Application.DoEvents();
            MessageCache.Clear();
            ErrorCache.Clear();
        }

        public void AddWarning(string warning)
        {

            System.Windows.Forms.Application.DoEvents();
            AppendMessage(_messages, warning, Color.Orange);
            System.Windows.Forms.Application.DoEvents();
            if (_logger.IsWarnEnabled)
                _logger.Warn(warning);
        }

        public void AddWarning<T>(string warning, MetadataRep<T> metarep)
        {
            if (!string.IsNullOrEmpty(metarep.ChangeSource))
                warning = warning + " because of " + metarep.ChangeSource;
            AddWarning(warning);
        }

        public void AddInstruction(string instruction)
        {
            System.Windows.Forms.Application.DoEvents();
            AppendMessage(_messages, instruction, Color.Green);
            System.Windows.Forms.Application.DoEvents();
            // Instructions are shown green but logged to log4net at Warn level, the same level as
            // warnings.
            if (_logger.IsWarnEnabled)
                _logger.Warn(instruction);
        }

        public void AddInstruction<T>(string instruction, MetadataRep<T> metarep)
        {
            if (!string.IsNullOrEmpty(metarep.ChangeSource))
                instruction = instruction + " because of " + metarep.ChangeSource;
            AddInstruction(instruction);
        }
    }
}
