/*
 * Routes application log text to log4net under one logger, either through the static Write with a
 * LogLevel or through the ILogger instance methods. Progress calls become short Info messages
 * marked "$", "#" or "=", which NotifyAppender reads back out of the formatted text to drive its
 * Maximum and Step. The static Appender property finds that NotifyAppender among the configured
 * appenders so views can bind to it.
 */
using System;
using System.Collections.Generic;
using log4net;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.Framework;
using System.Windows.Controls;
using log4net.Config;

namespace SelviTix.GeoDataModeler.Logging
{
	/// <summary>
	/// Write checks a level only by comparing it with Debug and Warning, so any new member must sit
	/// between them in this declaration and also get an entry in the static constructor's
	/// dictionary.
	/// </summary>
	public enum LogLevel
	{
		Debug,
		Error,
		Fatal,
		Info,
		Warning
	}

	public class ModelerLog : ILogger
	{
		private static readonly ILog _logger = log4net.LogManager.GetLogger(typeof(ModelerLog));
		private static Dictionary<LogLevel, Action<String>> _actions;

		public static NotifyAppender Appender
		{
			get
			{
				// Walks each current logger's repository and returns the first NotifyAppender
				// found, or null when the configuration defines none.
				foreach (var logger in log4net.LogManager.GetCurrentLoggers())
				{
					foreach (var app in logger.Logger.Repository.GetAppenders())
					{
						if (app is NotifyAppender)
						{
							return app as NotifyAppender;
						}
					}
				}
				return null;
			}
		}

		#region Constructor

		static ModelerLog()
		{
            // Loads the log4net configuration from the application config file before any logger
            // here writes.
            XmlConfigurator.Configure();

			_actions = new Dictionary<LogLevel, Action<String>>();
			_actions.Add(LogLevel.Debug, WriteDebug);
			_actions.Add(LogLevel.Error, WriteError);
			_actions.Add(LogLevel.Fatal, WriteFatal);
			_actions.Add(LogLevel.Info, WriteInfo);
			_actions.Add(LogLevel.Warning, WriteWarning);           
		}

		#endregion Constructor
	

		public static void Write(LogLevel level, string message)
		{
			if (!String.IsNullOrEmpty(message))
			{
				// A cast value such as (LogLevel)7 fails this check and throws, while a null or
				// empty message returns before the check and is ignored at any level.
				if (level > LogLevel.Warning || level < LogLevel.Debug)
					throw new ArgumentOutOfRangeException("level");

				_actions[level].Invoke(message);
			}
		}

		private static void WriteDebug(string message)
		{
			if (_logger.IsDebugEnabled) _logger.Debug(message);
		}
		private static void WriteError(string message)
		{
			if (_logger.IsErrorEnabled) _logger.Error(message);
		}
		private static void WriteFatal(string message)
		{
			if (_logger.IsFatalEnabled) _logger.Fatal(message);
		}
		private static void WriteInfo(string message)
		{
			if (_logger.IsInfoEnabled) _logger.Info(message);
		}
		private static void WriteWarning(string message)
		{
			if (_logger.IsWarnEnabled) _logger.Warn(message);
		}

		#region ILogger Members

		public void AddCategoryHeader(string message)
		{
		}

		public void AddMessage(string message)
		{
			WriteInfo(message);
		}

		public void AddMessage<T>(string message, MetadataRep<T> metarep)
		{
			if (!String.IsNullOrEmpty(metarep.ChangeSource))
				message = message + " because of " + metarep.ChangeSource;

			AddMessage(message);
		}

		public void AddError(string error, Exception ex = null)
		{
			if (ex != null)
				error = error + ": " + ex.ToString();
			WriteError(error);
		}

		public void AddError<T>(string error, MetadataRep<T> metarep, Exception ex = null)
		{
			if (!String.IsNullOrEmpty(metarep.ChangeSource))
				error = error + " because of " + metarep.ChangeSource;

			AddError(error, ex);
		}

		public void SetMaximum(Int32 value)
		{
			// NotifyAppender parses the digits after the marker, so SetMaximum(40) logs "$40" and
			// becomes a Maximum of 40.
			AddMessage("$" + value.ToString());
		}

		public void SetValue(Int32 value)
		{
			AddMessage("#" + value.ToString());
		}

		public void SetValueToMax()
		{
			AddMessage("=");
		}

		public void AddDebug(string message)
		{
			WriteDebug(message);
		}

		public void ClearLog()
		{
		}

		#endregion
		#region ILogger Members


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

		#endregion
	}
}
