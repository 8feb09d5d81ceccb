using System;
using System.Globalization;
using System.IO;

using ZENVAREL.Storage;

namespace ZENVAREL.Reporting
{
    /// <summary>
    /// Resolves file names in the folder of a parameterized path, all tags taken at one time:
    /// [date] (yyyy-MM-dd), [time] (HH-mm-ss) and [Seq] (the path's next sequential number).
    /// </summary>
    public class FileNameTemplateProcessor
    {
        private readonly ParameterizedPath m_Path;
        private readonly string m_strProjectFolder;
        private readonly DateTime m_dtNow;

        public FileNameTemplateProcessor(ParameterizedPath Path, string strProjectFolder, DateTime dtNow)
        {
            m_Path = Path;
            m_strProjectFolder = strProjectFolder;
            m_dtNow = dtNow;
        }

        /// <summary>
        /// The full path of the file name in the folder; an empty name gives the folder.
        /// </summary>
        public string ResolvePath(string strFileName)
        {
            string strFolder = Path.Combine(GetBaseFolder(), Resolve(m_Path.FolderPattern));
            return String.IsNullOrEmpty(strFileName) ? strFolder : Path.Combine(strFolder, Resolve(strFileName));
        }

        private string GetBaseFolder()
        {
            switch (m_Path.BaseFolder)
            {
                case ParameterizedPath.SpecialFolder.Desktop:
                    return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                case ParameterizedPath.SpecialFolder.ProjectFolder when !String.IsNullOrEmpty(m_strProjectFolder):
                    return m_strProjectFolder;
                case ParameterizedPath.SpecialFolder.Absolute:
                    return String.Empty;
                default:
                    return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
        }

        private string Resolve(string strPattern)
        {
            return strPattern
                .Replace("[date]", m_dtNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))
                .Replace("[time]", m_dtNow.ToString("HH-mm-ss", CultureInfo.InvariantCulture))
                .Replace("[Seq]", m_Path.NextSequentialNumber.ToString(CultureInfo.InvariantCulture));
        }
    }
}
