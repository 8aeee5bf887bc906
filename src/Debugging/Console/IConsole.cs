/*
 * A named console that draws through OnGUI and releases resources through Dispose.
 */
using System;

namespace elbeRo.Debugging.Console
{
	public interface IConsole : IDisposable
	{
		string Name
		{
			get;
		}

		void OnGUI();
	}
}
