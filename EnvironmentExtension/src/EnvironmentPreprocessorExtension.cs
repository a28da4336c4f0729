namespace EnvironmentExtension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Tools.WindowsInstallerXml;

    /// <summary>
    /// Read special folder paths during build to use them at install time
    /// </summary>
    /// <example>
    /// You can use this inside the WXS file like
    /// <code>
    /// &lt;?xml version="1.0" encoding="utf-8"?&gt;
    /// &lt;Wix xmlns="http://schemas.microsoft.com/wix/2006/wi"
    ///      xmlns:netfx="http://schemas.microsoft.com/wix/NetFxExtension"&gt;
    ///     &lt;?define SourceDirX86=$(specialFolder.ProgramFilesX86)\Mozilla Firefox?&gt;
    ///
    ///         &lt;Feature Id='Firefox32' Level='1'&gt;
    ///             &lt;DirectoryRef Id='INSTALLDIR32bit'&gt;
    ///                 &lt;Component Id="FF32sub_32bit" Guid="11111111-58BD-477E-B7EB-11111111D24C"&gt;
    ///                     &lt;File Id="FF32sub_32bit" DiskId='1' Source="$(var.SourceDirX86)" KeyPath="no" /&gt;
    ///                 &lt;/Component&gt;
    ///             &lt;/DirectoryRef&gt;
    ///         &lt;/Feature&gt;
    /// &lt;/Wix&gt;
    /// </code>
    /// </example>
    public class EnvironmentPreprocessorExtension : PreprocessorExtension
    {
        private const string SPECIALFOLDER = "specialFolder";

        #region Variables

        /// <summary>
        /// List of special folders
        /// </summary>
        private List<string> _specialFolders;

        /// <summary>
        /// Gets the prefixes used to identify custom functions.
        /// </summary>
        /// <returns>Prefixes used to retrieve paths from.</returns>
        public override string[] Prefixes
        {
            // A new array on each call, holding the single prefix that WiX routes to this
            // extension.
            get { return new[] { SPECIALFOLDER }; }
        }

        /// <summary>
        /// Gets the special folders.
        /// </summary>
        /// <value>
        /// The special folders.
        /// </value>
        /// <remarks>
        /// Using Enum.GetNames means working through reflection. Therefore we try to cache the
        /// entries if possible.
        /// </remarks>
        private List<string> SpecialFolders
        {
            get
            {
                if (_specialFolders == null)
                {
                    // Built once and reused for every lookup, so the enum names are read only on
                    // first use.
                    _specialFolders = new List<string>(Enum.GetNames(typeof(Environment.SpecialFolder)));
                }

                return _specialFolders;
            }
        }

        #endregion

        /// <summary>
        /// Gets the value for a defined Variable
        /// </summary>
        /// <param name="prefix">environment name/keyword</param>
        /// <param name="name">identifier</param>
        /// <returns>Variable value</returns>
        public override string GetVariableValue(string prefix, string name)
        {
            string value = null;

            // Contains is case-sensitive, so only exact enum member names match, e.g.
            // "ProgramFilesX86" but not "programfilesx86"; any other prefix or name returns null.
            if (prefix == SPECIALFOLDER && SpecialFolders.Contains(name))
            {
                // The ignoreCase flag has no effect here because the Contains check already
                // requires an exact name.
                var specialFolder = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), name, true);
                // Returns the path on the build machine, not the target machine; it can be an
                // empty string when the folder does not exist there.
                value = Environment.GetFolderPath(specialFolder);
            }

            return value;
        }
    }
}
