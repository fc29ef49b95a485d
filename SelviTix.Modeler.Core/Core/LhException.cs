/*
 * Defines an exception carrying a message and optional cause, plus a factory that fills a
 * composite format string from string values before wrapping the inner exception.
 */
using System;

namespace SelviTix.Modeler.Core
{
	public class LhException : Exception
	{
		public LhException(string message) : base(message)
		{
		}

		public LhException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public static LhException CreateFormattedMessage(string message, Exception innerException, params string[] values)
		{
			string format = message;
			string formattedMessage;
			object[] args = values;
			// Placeholders index into values, so "Missing {0}" with "Id" gives "Missing Id"; a
			// "{1}" with only one value throws FormatException.
			formattedMessage = string.Format(format, args);
			LhException lhException = new LhException(formattedMessage, innerException);
			return lhException;
		}
	}
}
