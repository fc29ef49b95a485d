/*
 * A log4net appender that turns formatted log events into bindable properties: plain text
 * accumulates in Notification, while text starting with "$", "#" or "=" sets the progress Maximum
 * and Step. Each real change raises PropertyChanged with an empty name, which tells listeners that
 * all properties may have changed.
 */
using System;
using System.ComponentModel;
using log4net.Appender;
using log4net.Core;
using System.IO;
using System.Globalization;

namespace SelviTix.GeoDataModeler.Logging
{
	public class NotifyAppender : AppenderSkeleton, INotifyPropertyChanged
	{
		private event PropertyChangedEventHandler _propertyChanged;

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		#endregion

		/// <summary>
		/// Gets and sets a message
		/// </summary>
		public String Notification
		{
			get { return _notification; }
			set
			{
				if (_notification != value)
				{
					_notification = value;
					OnChange();
				}
			}
		}
		/// <summary>
		/// The backing fields are static, so every NotifyAppender instance reads and writes the
		/// same values, while each keeps its own event subscribers.
		/// </summary>
		private static string _notification;

		public Int32 Maximum
		{
			get { return _maximum; }
			set
			{
				if (_maximum != value)
				{
					_maximum = value;
					OnChange();
				}
			}
		}
		private static Int32 _maximum;

		public Int32 Step
		{
			get { return _step; }
			set
			{
				if (_step != value)
				{
					_step = value;
					OnChange();
				}
			}
		}
		private static Int32 _step;

		private void OnChange()
		{
			PropertyChangedEventHandler handler = _propertyChanged;
			if (null != handler)
			{
				handler(this, new PropertyChangedEventArgs(string.Empty));
			}
		}

		public NotifyAppender Appender
		{
			get { return ModelerLog.Appender; }
		}

		protected override void Append(LoggingEvent loggingEvent)
		{
			var  writer = new StringWriter(CultureInfo.InvariantCulture);
			
			Layout.Format(writer, loggingEvent);

			String message = writer.ToString();
			if (message.StartsWith("$")) // Maximum
			{
				Int32 value = 0;
				try
				{
					// Text that does not parse gives 0; for example "$250" sets Maximum to 250,
					// but "$x" sets it to 0.
					value = System.Convert.ToInt32(message.Substring(1));
				}
				catch { }
				Maximum = value;
			}
			else if (message.StartsWith("#")) // step
			{
				Int32 value = 0;
				try
				{
					value = System.Convert.ToInt32(message.Substring(1));
				}
				catch { }
				Step = value;
			}
			else if (message.StartsWith("="))
			{
				// Marks the progress as complete by moving Step to the current Maximum.
				Step = Maximum;
			}
			else
			{
				Notification += writer.ToString();
			}
		}
	}
}
