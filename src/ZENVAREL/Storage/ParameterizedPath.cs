using System;
using System.Collections.Generic;
using System.Xml;

using ZENVAREL.Reporting;
using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// A file path made of a base folder, a folder pattern and a file name pattern. The patterns may hold
    /// the tags [date], [time] and [Seq] (see FileNameTemplateProcessor).
    /// </summary>
    public class ParameterizedPath
    {
        public enum SpecialFolder
        {
            Desktop,
            MyDocuments,
            /// <summary>The project's folder (My Documents while the project has none).</summary>
            ProjectFolder,
            /// <summary>No base: the folder pattern is an absolute folder.</summary>
            Absolute
        }

        public SpecialFolder BaseFolder { get; set; } = SpecialFolder.MyDocuments;
        public string FolderPattern { get; set; } = String.Empty;
        public string FilenamePattern { get; set; } = String.Empty;
        public int NextSequentialNumber { get; set; } = 1;

        public ParameterizedPath()
        {
        }

        public ParameterizedPath(SpecialFolder BaseFolder, string strFolderPattern, string strFilenamePattern)
        {
            this.BaseFolder = BaseFolder;
            FolderPattern = strFolderPattern;
            FilenamePattern = strFilenamePattern;
        }

        /// <summary>
        /// A path relative to the base folder: split into the folder and file name patterns.
        /// </summary>
        public ParameterizedPath(SpecialFolder BaseFolder, string strPath)
        {
            this.BaseFolder = BaseFolder;
            SetPath(strPath);
        }

        public ParameterizedPath(string strAbsolutePath)
        {
            BaseFolder = SpecialFolder.Absolute;
            SetPath(strAbsolutePath);
        }

        public ParameterizedPath(XmlNode xnPath)
        {
            BaseFolder = xnPath.ValueOrDefault("base-folder", BaseFolder);
            FolderPattern = xnPath.ValueOrDefault("folder-pattern", FolderPattern);
            FilenamePattern = xnPath.ValueOrDefault("filename-pattern", FilenamePattern);
            NextSequentialNumber = xnPath.ValueOrDefault("next-sequential-number", NextSequentialNumber);
        }

        private void SetPath(string strPath)
        {
            // saved paths may come from Windows
            strPath = strPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            FolderPattern = System.IO.Path.GetDirectoryName(strPath) ?? String.Empty;
            FilenamePattern = System.IO.Path.GetFileName(strPath);
        }

        public ParameterizedPath Copy()
        {
            return (ParameterizedPath)MemberwiseClone();
        }

        /// <summary>
        /// The full path of the file, tags resolved at the present time.
        /// </summary>
        public string ResolvePath(string strProjectFolder)
        {
            return new FileNameTemplateProcessor(this, strProjectFolder, DateTime.Now).ResolvePath(FilenamePattern);
        }

        /// <summary>
        /// Writes the path as child elements of the current element.
        /// </summary>
        public void Save(XmlWriter xwOut)
        {
            xwOut.WriteElementString("base-folder", BaseFolder.ToString());
            xwOut.WriteElementString("folder-pattern", FolderPattern);
            xwOut.WriteElementString("filename-pattern", FilenamePattern);
            xwOut.WriteElementString("next-sequential-number", XmlConvert.ToString(NextSequentialNumber));
        }

        /// <summary>
        /// The tags a pattern may hold, in groups.
        /// </summary>
        public static List<PatternGroup> GetPatterns(bool bIncludeSequentialNumber)
        {
            var Groups = new List<PatternGroup>
            {
                new PatternGroup(new PatternDescriptor("Date (yyyy-MM-dd)", "[date]"),
                                 new PatternDescriptor("Time (HH-mm-ss)", "[time]"))
            };

            if (bIncludeSequentialNumber)
            {
                Groups.Add(new PatternGroup(new PatternDescriptor("Sequential number", "[Seq]")));
            }

            return Groups;
        }
    }
}
