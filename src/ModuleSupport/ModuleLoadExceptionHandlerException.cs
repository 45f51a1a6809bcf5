/*
 * Extends the module-load exception with a second, nested exception raised after the primary one.
 * ToString prints the type and message, then the primary (inner) and nested exceptions in marked
 * sections. Serialization stores the nested exception under the key NestedException, which the
 * protected constructor reads back.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace ModuleSupport
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private Exception nestedException;
		/// <summary>
		/// Placeholders: 0 is the type, 1 the message, 2 the primary exception text, 3 the nested
		/// exception text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set{
				nestedException = value;
			}
		}

		public override string ToString()
		{
			string s1;
			string s2;

			// A missing inner or nested exception prints as an empty section rather than failing.
			if (InnerException != null){
				s1 = InnerException.ToString();
			}
			else{
				s1 = string.Empty;
			}

			if (NestedException != null){
				s2 = NestedException.ToString();
			}
			else{
				s2 = string.Empty;
			}

			return string.Format(formatString, new object[4]
				{
				GetType(),
				Message ?? string.Empty,
				s1 ?? string.Empty,
				s2 ?? string.Empty
				});
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// This key must match the one read in the serialization constructor.
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}
	}
}
