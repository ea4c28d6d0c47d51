/*
 * Shows an XML file as a tree of its elements and text. The file is read as plain XML first; if
 * that fails, each password/mode pair added through AddPw is tried in the order it was added, and
 * the first one that loads is used. The loaded file's name is kept, written by WriteXml and read
 * back by ReadXml, and the file is opened again in XMLControl_Load if it still exists. If no
 * attempt works, the tree shows a single error line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Common.Controls
{
    /// <summary>
    /// Shows the structure of an XML file as a tree. Crypted or compressed files are opened with
    /// the password/mode pairs given by AddPw.
    /// </summary>
    public class XMLControl : UserControl
    {
        private ToolStrip toolStrip_XML;
        private ToolStripButton toolStripButton_Open;
        private TreeView treeView_XML;
        /// <summary>
        /// Tried in insertion order by LoadFile; a pair that is added twice is tried twice.
        /// </summary>
        private List<KeyValuePair<string, XmlMode>> pwList = new List<KeyValuePair<string, XmlMode>>();
        /// <summary>
        /// Changed only when a file loads, so a failed open keeps the name of the file shown before
        /// it.
        /// </summary>
        private string fileName = string.Empty;

        public XMLControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A password and mode to try when a file does not open as plain XML.
        /// </summary>
        public void AddPw(string parPassword, XmlMode parMode)
        {
            pwList.Add(new KeyValuePair<string, XmlMode>(parPassword, parMode));
        }

        /// <summary>
        /// Writes the shown file name as attribute of the panel's element.
        /// </summary>
        public void WriteXml(Common.XmlWriter writer)
        {
            writer.Xml.WriteAttributeString("file", fileName);
        }

        public void ReadXml(Common.XmlReader reader)
        {
            string file = reader.Xml.GetAttribute("file");
            // A missing or empty attribute keeps the current name.
            if (!string.IsNullOrEmpty(file))
            {
                fileName = file;
            }
        }

        public void XMLControl_Load(object sender, EventArgs e)
        {
            toolStripButton_Open.Text = Resource.GetString("IDS_Open");
            // An empty name or a file that no longer exists leaves the tree empty, with no error
            // line.
            if ((fileName.Length > 0) && File.Exists(fileName))
            {
                ShowFile(fileName);
            }
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml|*.*|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ShowFile(dlg.FileName);
                }
            }
        }

        private void ShowFile(string parFileName)
        {
            XmlDocument doc = LoadFile(parFileName);

            treeView_XML.BeginUpdate();
            treeView_XML.Nodes.Clear();
            if (doc != null)
            {
                fileName = parFileName;
                // Only the root element is added here; AddNode walks down from it.
                AddNode(treeView_XML.Nodes, doc.DocumentElement);
                if (treeView_XML.Nodes.Count > 0)
                {
                    treeView_XML.Nodes[0].Expand();
                }
            }
            else
            {
                treeView_XML.Nodes.Add(Resource.GetString("IDS_Error") + ": " + parFileName);
            }
            treeView_XML.EndUpdate();
        }

        private XmlDocument LoadFile(string parFileName)
        {
            XmlDocument doc = new XmlDocument();

            // Any failure of the plain load, whatever the cause, falls through to the password
            // list.
            try
            {
                doc.Load(parFileName);
                return doc;
            }
            catch { }

            foreach (KeyValuePair<string, XmlMode> pw in pwList)
            {
                Common.XmlReader reader = new Common.XmlReader();
                try
                {
                    reader.Open(parFileName, pw.Value, pw.Key);
                    // A new document is used for each attempt, so nothing left from a failed load
                    // carries over.
                    doc = new XmlDocument();
                    doc.Load(reader.Xml);
                    return doc;
                }
                catch { }
                finally
                {
                    // Errors while closing are ignored so that the next pair is still tried.
                    try
                    {
                        reader.Xml.Close();
                    }
                    catch { }
                }
            }
            return null;
        }

        private void AddNode(TreeNodeCollection parNodes, XmlNode parXmlNode)
        {
            if (parXmlNode == null)
            {
                return;
            }

            string text = parXmlNode.Name;
            if (parXmlNode.Attributes != null)
            {
                foreach (XmlAttribute att in parXmlNode.Attributes)
                {
                    text += " " + att.Name + "=\"" + att.Value + "\"";
                }
            }
            // Text and CDATA nodes show only their value. For example, <a x="1">hi</a> gives a
            // node a x="1" with the child hi.
            if ((parXmlNode.NodeType == XmlNodeType.Text) || (parXmlNode.NodeType == XmlNodeType.CDATA))
            {
                text = parXmlNode.Value;
            }

            TreeNode node = parNodes.Add(text);
            foreach (XmlNode child in parXmlNode.ChildNodes)
            {
                // Comments, whitespace and processing instructions are left out of the tree.
                if ((child.NodeType == XmlNodeType.Element) || (child.NodeType == XmlNodeType.Text) || (child.NodeType == XmlNodeType.CDATA))
                {
                    AddNode(node.Nodes, child);
                }
            }
        }

        private void InitializeComponent()
        {
            this.toolStrip_XML = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.treeView_XML = new System.Windows.Forms.TreeView();
            this.toolStrip_XML.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_XML
            // 
            this.toolStrip_XML.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Open});
            this.toolStrip_XML.Name = "toolStrip_XML";
            this.toolStrip_XML.TabIndex = 0;
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Text = "IDS_Open";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // treeView_XML
            // 
            this.treeView_XML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_XML.Name = "treeView_XML";
            this.treeView_XML.TabIndex = 1;
            // 
            // XMLControl
            // 
            this.Controls.Add(this.treeView_XML);
            this.Controls.Add(this.toolStrip_XML);
            this.Name = "XMLControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.toolStrip_XML.ResumeLayout(false);
            this.toolStrip_XML.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
