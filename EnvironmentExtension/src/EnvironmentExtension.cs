/*
 * Marks this class as the assembly's default WiX extension, so WiX loads it and gets from it the
 * preprocessor extension that resolves special folder variables.
 */
[assembly: Microsoft.Tools.WindowsInstallerXml.AssemblyDefaultWixExtension(typeof(EnvironmentExtension.EnvironmentExtension))]

namespace EnvironmentExtension
{
    using Microsoft.Tools.WindowsInstallerXml;

    public class EnvironmentExtension : WixExtension
    {
        private EnvironmentPreprocessorExtension preprocessorExtension;
        public override PreprocessorExtension PreprocessorExtension
        {
            get
            {
                // The instance is created on first access and then reused, so every later call
                // returns the same object.
                if (null == this.preprocessorExtension)
                {
                    this.preprocessorExtension = new EnvironmentPreprocessorExtension();
                }

                return this.preprocessorExtension;
            }
        }
    }
}
