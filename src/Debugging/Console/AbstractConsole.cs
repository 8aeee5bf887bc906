/*
 * Gives consoles empty Dispose and OnGUI methods and uses the runtime type's name as the console
 * name.
 */
using System;

namespace elbeRo.Debugging.Console {
    public abstract class AbstractConsole : IConsole, IDisposable {
        protected AbstractConsole() {}

        public virtual string Name { get { return this.GetType().Name; } }

        public virtual void Dispose() {}

        public virtual void OnGUI() {}
    }
}
