/*
 * Exception whose Message always returns the same fixed text; text passed to the constructor does
 * not appear in Message.
 */
using System;

namespace elbeRo.Exceptions
{
	public class PlayingOnlyException : Exception
	{
		public PlayingOnlyException()
		{

		}

		public PlayingOnlyException(string message) : base(message)
		{

		}

		public override string Message => "This should only be called in Editor mode.";
	}
}
