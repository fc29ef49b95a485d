/*
 * Shows log output in two WinForms rich text boxes and a progress bar while also passing messages
 * and errors to log4net. Each UI update goes through Control.Invoke with one of the delegates
 * built in the constructor, so the change runs on the thread that owns the control.
 * Application.DoEvents is pumped before and after so the form keeps repainting during long work.
 * Each distinct error text is shown once until ClearLog empties both boxes and the caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelviTix.Modeler.Core;
using System.Windows.Forms;
using SelviTix.Modeler.Core.Framework;
using log4net;
using log4net.Config;

namespace SelviTix.GeoDataModeler.Logging
{
	public class MultiLogger : ILogger
	{
		private static readonly ILog _logger = log4net.LogManager.GetLogger(typeof(MultiLogger));
		private RichTextBox _errors;
		private RichTextBox _messages;
		private ProgressBar _progressbar;


		public delegate void AppendText(RichTextBox textBox, String value);
		public delegate void ClearDelegate(RichTextBox textBox);
		public delegate void SetMaximumDelegate(ProgressBar prg, Int32 value);
		public delegate void SetValueDelegate(ProgressBar prg, Int32 value);

		


		private List<String> MessageCache = new List<string>();
		/// <summary>
		/// Holds each error string already put in the errors box; AddError checks it so a repeated
		/// error is shown once but still logged every time.
		/// </summary>
		private List<String> ErrorCache = new List<string>();

		static MultiLogger()
		{
            XmlConfigurator.Configure();
		}

		public MultiLogger(RichTextBox errors, RichTextBox messages, ProgressBar progressBar)
		{
			_errors = errors;
			_messages = messages;
			_progressbar = progressBar;
            // The four delegates are built once here and reused by every Invoke call, so they
            // exist before any logging method can run.
            myDelegate = new AppendText(AppendTextFunction);
            mySetMaxDelegate = new SetMaximumDelegate(SetMaxFunction);
            mySetValueDelegate = new SetValueDelegate(SetValueFunction);
            myClearDelegate = new ClearDelegate(ClearTextBox);
		}
        public void ClearTextBox(RichTextBox textBox)
        {
            textBox.Clear();
        }
        public void SetMaxFunction(ProgressBar prg, Int32 value)
        {
            prg.Maximum = value;
        }
        public void SetValueFunction(ProgressBar prg, Int32 value)
        {
            // Clamps only the upper end: with Maximum 100, a value of 150 sets the bar to 100.
            if (value > prg.Maximum)
                value = prg.Maximum;
            prg.Value = value;
        }
        public void AppendTextFunction(RichTextBox tb, string value)
        {
            tb.AppendText(value + "\n");
        }

        public AppendText myDelegate;
        public SetMaximumDelegate mySetMaxDelegate;
        public SetValueDelegate mySetValueDelegate;
        public ClearDelegate myClearDelegate;
	
		#region ILogger Members

		public void AddCategoryHeader(string message)
		{
		}

		public void AddMessage(String message)
		{
            Application.DoEvents();
			AppendMessage(_messages,message);
            Application.DoEvents();
			
			if (_logger.IsInfoEnabled) _logger.Info(message);
		}

		private void AppendMessage(RichTextBox tb, String value)
		{
			// Invoke blocks until the append has run on the thread that owns the box.
			tb.Invoke(myDelegate,
					  new Object[] { tb, value } );
		}

		public void AddError(String error, Exception ex = null)
		{
			Application.DoEvents();
			// The check uses the error text before any exception details are added, so the same
			// message with different exceptions is shown only once.
			if (!ErrorCache.Contains(error))
			{
				ErrorCache.Add(error);
				AppendMessage(_errors, error);
			}

            Application.DoEvents();
			if (_logger.IsErrorEnabled)
			{
				// Exception details go to log4net only, never to the errors box.
				if (ex != null)
					error += ": " + ex.ToString();

				_logger.Error(error);
			}
		}

		public void SetMaximum(Int32 value)
		{
            Application.DoEvents();
			_progressbar.Invoke(mySetMaxDelegate, new Object[] { _progressbar, value });
			Application.DoEvents();
		}

		public void SetValue(Int32 value)
		{
			Application.DoEvents();
			_progressbar.Invoke(mySetValueDelegate, new Object[] { _progressbar, value });
			Application.DoEvents();
		}

		public void SetValueToMax()
		{
		}

		public void AddMessage<T>(String message, MetadataRep<T> metarep)
		{
			if (!String.IsNullOrEmpty(metarep.ChangeSource))
				message = message + " because of " + metarep.ChangeSource;

			AddMessage(message);
		}

		public void AddError<T>(String error, MetadataRep<T> metarep, Exception ex = null)
		{
			if (!String.IsNullOrEmpty(metarep.ChangeSource))
				error = error + " because of " + metarep.ChangeSource;

			AddError(error, ex);
		}


		public void AddDebug(string message)
		{
			// Goes to log4net only; nothing appears in the UI.
			_logger.Debug(message);
		}

		public void ClearLog()
		{
			Application.DoEvents();
            _messages.Invoke(myClearDelegate, new Object[] { _messages });
            _errors.Invoke(myClearDelegate, new Object[] { _errors });
			Application.DoEvents();
			// Emptying the caches lets errors shown before the clear appear again.
			MessageCache.Clear();
			ErrorCache.Clear();
		}
		#endregion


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
