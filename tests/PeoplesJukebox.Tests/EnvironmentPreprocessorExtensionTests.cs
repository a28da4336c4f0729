/*
 * Checks that EnvironmentPreprocessorExtension resolves a "specialFolder" variable to that special
 * folder's path, and returns null for an unknown name.
 */
using System;
using EnvironmentExtension;
using Xunit;

namespace PeoplesJukebox.Tests
{
    public class EnvironmentPreprocessorExtensionTests
    {
        [Fact]
        public void GetVariableValue_GivesTheSpecialFoldersPath()
        {
            var extension = new EnvironmentPreprocessorExtension();

            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic),
                extension.GetVariableValue("specialFolder", "MyMusic"));
        }

        [Fact]
        public void GetVariableValue_GivesNullForAnUnknownNameOrPrefix()
        {
            var extension = new EnvironmentPreprocessorExtension();

            Assert.Null(extension.GetVariableValue("specialFolder", "NoSuchFolder"));
            // The prefix counts as well: a valid folder name under "env" still gives null.
            Assert.Null(extension.GetVariableValue("env", "MyMusic"));
        }
    }
}
