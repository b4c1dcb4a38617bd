/*
 * Loads one XML file into an in-memory XmlDocument and edits it, writing the whole document back
 * to the same path after each change that takes effect. There are two ways of naming a node. One
 * is a parent tag name plus a child name; only the first element with that tag in document order,
 * and only its direct children, are considered. The other is a path array walked down from the
 * root element, creating missing elements on the way, whose last item is the text value.
 */
using System.Xml;
using System.Windows.Forms;

namespace HDVC.Business
{
    public class XMLManager
    {
        /// <summary>
        /// Every method reads or edits this in-memory copy, so changes other writers make to the
        /// file after loading are not seen.
        /// </summary>
        XmlDocument xmlFile = new XmlDocument();
        string pathFile;


        public XMLManager(string filepath) 
        {
            pathFile = filepath;
            // With XmlResolver set to null, Load does not fetch external resources such as DTDs or
            // entities; Load throws if the file is missing or malformed.
            xmlFile.XmlResolver = null;
            xmlFile.Load(filepath);
        }

        public void InsertNode(string nodeName, string value, string node)
        {
            XmlElement nodeInsert = xmlFile.CreateElement(nodeName);
            nodeInsert.InnerText = value;
            // Find node by tag name
            XmlNodeList xnList = xmlFile.GetElementsByTagName(node);
            // If no element has tag node, or the first one already has a child named nodeName,
            // nothing is inserted and the file is not saved.
            XmlNode xn = xnList.Count > 0 ? xmlFile.GetElementsByTagName(node).Item(0) : null;
            // Not exist node, insert node
            if (xn != null && !ExistNode(node, nodeName))
            {
                xn.InsertAfter(nodeInsert, xn.LastChild);
                // Save
                xmlFile.Save(pathFile);
            }
        }
        public void InsertNode(string[] nodeList)
        {
            XmlNode currNode = xmlFile.DocumentElement;
            XmlNode nodeCheck, parentNode;
            XmlNodeList xnList = null;
            string curname;
            bool isFind = false;
            // A path needs at least one element name plus the value, so a length of 0 or 1 changes
            // nothing.
            if (nodeList.Length <= 1)
            return;
            // Example: {"Audio","Volume","50"} looks for Audio among the root's children and then
            // for Volume under it; nodeList[0] is matched against the root's children, not against
            // the root itself.
            for (int i = 0; i < nodeList.Length - 1; i++)
            {
                curname = nodeList[i];
                xnList = currNode.ChildNodes;
                isFind = false;
                nodeCheck = null;
                if (xnList != null)
                {
                    for (int j = 0; j < xnList.Count; j++)
                    {
                        nodeCheck = xnList[j];
                        if (curname == nodeCheck.Name)
                        {
                            currNode = nodeCheck;
                            isFind = true;
                            break;
                        }
                    }
                }
                if (!isFind)
                {
                    parentNode = xmlFile.CreateElement(curname);
                    // nodeCheck is the last child examined, so the new element is appended at the
                    // end; when there were no children it stays null, and InsertAfter with a null
                    // reference inserts at the start.
                    currNode = currNode.InsertAfter(parentNode, nodeCheck);
                }
            }
            if (currNode != null)
            {
                // Existing text is kept: the value is written, and the file saved, only when the
                // target has no text yet.
                if (currNode.InnerText.Length == 0)
                {
                    currNode.InnerText = nodeList[nodeList.Length - 1];
                    xmlFile.Save(pathFile);
                }
            }
        }
        /// <summary>
        /// Walks and creates the path exactly as InsertNode(string[]) does, but always overwrites
        /// the target's text and saves.
        /// </summary>
        public void ReplaceValue(string[] nodeList)
        {
            XmlNode currNode = xmlFile.DocumentElement;
            XmlNode nodeCheck, parentNode;
            XmlNodeList xnList = null;
            string curname;
            bool isFind = false;
            if (nodeList.Length <= 1)
            return;
            for (int i = 0; i < nodeList.Length - 1; i++)
            {
                curname = nodeList[i];
                xnList = currNode.ChildNodes;
                isFind = false;
                nodeCheck = null;
                if (xnList != null)
                {
                    for (int j = 0; j < xnList.Count; j++)
                    {
                        nodeCheck = xnList[j];
                        if (curname == nodeCheck.Name)
                        {
                            currNode = nodeCheck;
                            isFind = true;
                            break;
                        }
                    }
                }
                if (!isFind)
                {
                    parentNode = xmlFile.CreateElement(curname);
                    currNode = currNode.InsertAfter(parentNode, nodeCheck);
                }
            }
            if (currNode != null)
            {
                currNode.InnerText = nodeList[nodeList.Length - 1];
                xmlFile.Save(pathFile);
            }
        }
        public bool ExistNode(string nodeParent, string nodeChild)
        {
            XmlNodeList xnlResult = xmlFile.GetElementsByTagName(nodeParent);
            if (xnlResult.Count > 0)
            {
                foreach (XmlNode node in xnlResult.Item(0).ChildNodes)
                {
                    if (node.Name == nodeChild)
                        return true;
                }
            }
            return false;
        }

        public string GetValueOfNode(string nodeParent, string nodeChild)
        {
            XmlNodeList xnlResult = xmlFile.GetElementsByTagName(nodeParent);
            if (xnlResult.Count > 0)
            {
                foreach (XmlNode node in xnlResult.Item(0).ChildNodes)
                {
                    if (node.Name == nodeChild)
                        return node.InnerText;
                }
            }
            // An empty string is returned both when nothing matches and when the child exists with
            // no text.
            return "";
        }

        public void DeleteNode(string nodeParent, string nodeChild)
        {
            XmlNodeList xnlResult = xmlFile.GetElementsByTagName(nodeParent);
            if (xnlResult.Count > 0)
            {
                foreach (XmlNode node in xnlResult.Item(0).ChildNodes)
                {
                    if (node.Name == nodeChild)
                        xnlResult.Item(0).RemoveChild(node);
                }
                // The file is saved whenever the parent tag exists, even if no child was removed.
                xmlFile.Save(pathFile);
            }
        }

        public void ReplaceValueOfNode(string nodeParent, string nodeChild, string newValue)
        {
            // The replacement is a new element, so the old node's attributes and child elements
            // are not carried over; an empty newValue leaves it without text.
            XmlElement xeNewNode = xmlFile.CreateElement(nodeChild);
            if (newValue != string.Empty)
            {
                xeNewNode.InnerText = newValue;
            }

            XmlNodeList xnlResult = xmlFile.GetElementsByTagName(nodeParent);
            if (xnlResult.Count > 0)
            {
                foreach (XmlNode node in xnlResult.Item(0).ChildNodes)
                {
                    if (node.Name == nodeChild)
                        xnlResult.Item(0).ReplaceChild(xeNewNode, node);
                }
                xmlFile.Save(pathFile);
            }
        }
    }
}
