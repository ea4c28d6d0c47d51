using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Common.Global
{
    /// <summary>
    /// The project info stored on the controller next to the project (DiskDataType
    /// ProfessionalCfgInfo): name and path of the project file, who uploaded it, when and from
    /// where. It is valid once a name was set or read.
    /// </summary>
    public class ProjectDataInfo
    {
        private const string XmlRoot = "ConfigurationInfo";

        public string ConfigName = string.Empty;
        public string FullFileName = string.Empty;
        public string Creator = string.Empty;
        public string TimeUpload = string.Empty;
        public string User = string.Empty;
        public string Computer = string.Empty;
        public string Domain = string.Empty;

        public void Init()
        {
            ConfigName = string.Empty;
            FullFileName = string.Empty;
            Creator = string.Empty;
            TimeUpload = string.Empty;
            User = string.Empty;
            Computer = string.Empty;
            Domain = string.Empty;
        }

        public bool isValid()
        {
            return ConfigName.Length != 0;
        }

        /// <summary>
        /// Sets the project and creator; time, user, computer and domain are those of this upload.
        /// </summary>
        public void SetData(string parName, string parFullFileName, string parCreator)
        {
            ConfigName = parName ?? string.Empty;
            FullFileName = parFullFileName ?? string.Empty;
            Creator = parCreator ?? string.Empty;
            TimeUpload = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            User = Environment.UserName;
            Computer = Environment.MachineName;
            Domain = Environment.UserDomainName;
        }

        public byte[] Write2Xml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(XmlRoot);
            root.SetAttribute(ConstDI.ConfigName, ConfigName);
            root.SetAttribute(ConstDI.TimeUpload, TimeUpload);
            root.SetAttribute(ConstDI.Creator, Creator);
            root.SetAttribute(ConstDI.User, User);
            root.SetAttribute(ConstDI.Computer, Computer);
            root.SetAttribute(ConstDI.Domain, Domain);
            root.SetAttribute(ConstDI.FullFileName, FullFileName);
            doc.AppendChild(root);
            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }

        /// <summary>
        /// Unreadable data leaves the info empty (not valid).
        /// </summary>
        public void ReadFromXml(byte[] parData)
        {
            Init();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Encoding.UTF8.GetString(parData).TrimEnd('\0'));
                XmlElement root = doc.DocumentElement;
                if ((root != null) && (root.Name == XmlRoot))
                {
                    ConfigName = root.GetAttribute(ConstDI.ConfigName);
                    TimeUpload = root.GetAttribute(ConstDI.TimeUpload);
                    Creator = root.GetAttribute(ConstDI.Creator);
                    User = root.GetAttribute(ConstDI.User);
                    Computer = root.GetAttribute(ConstDI.Computer);
                    Domain = root.GetAttribute(ConstDI.Domain);
                    FullFileName = root.GetAttribute(ConstDI.FullFileName);
                }
            }
            catch
            {
                Init();
            }
        }

        /// <summary>
        /// Writes the info as text lines for the diagnosis archive.
        /// </summary>
        public void WriteDiagnosticFile(string parFileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(ConstDI.ConfigName + ": " + ConfigName);
            sb.AppendLine(ConstDI.FullFileName + ": " + FullFileName);
            sb.AppendLine(ConstDI.Creator + ": " + Creator);
            sb.AppendLine(ConstDI.TimeUpload + ": " + TimeUpload);
            sb.AppendLine(ConstDI.User + ": " + User);
            sb.AppendLine(ConstDI.Computer + ": " + Computer);
            sb.AppendLine(ConstDI.Domain + ": " + Domain);
            File.WriteAllText(parFileName, sb.ToString());
        }
    }
}
