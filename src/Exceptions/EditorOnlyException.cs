/*
 * Exception whose Message is always the fixed editor-only text, whatever text a constructor
 * receives.
 */
using System;

namespace elbeRo.Exceptions
{
	public class EditorOnlyException : Exception
	{
		public EditorOnlyException()
		{

		}

		public EditorOnlyException(string message) : base(message)
		{

		}

		public override string Message => "This should only be called in Editor mode.";
	}
}
