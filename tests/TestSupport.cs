using System;
using System.IO;
using Xunit;

// The game keeps static state (handlers, the dispatcher queue, saved values), so tests run one at
// a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Collects what is printed while it is open.
    /// </summary>
    public sealed class ConsoleCapture : IDisposable
    {
        private readonly TextWriter original = Console.Out;
        private readonly StringWriter writer = new StringWriter();

        public ConsoleCapture()
        {
            Console.SetOut(writer);
        }

        public string Text
        {
            get { return writer.ToString(); }
        }

        public void Dispose()
        {
            Console.SetOut(original);
        }
    }
}
