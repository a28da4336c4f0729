/*
 * Checks that Log.Info accepts a message that contains braces but has no arguments, without
 * throwing.
 */
using PeoplesJukebox.Core.Logging;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class LogTests
    {
        [Fact]
        public void APlainMessage_WithBraces_IsLoggedWithoutAFormatError()
        {
            Assert.Null(Record.Exception(() => Log.Info("Chose: {Braces} in a track name")));
        }
    }
}
