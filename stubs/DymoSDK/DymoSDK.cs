// Stand-in for the Dymo label printer SDK (DymoSDK). Label files are read and their named objects
// listed and filled in as the SDK does, but no Dymo printer software is installed here: no
// printers are found and PrintLabel prints nothing and returns false.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DymoSDK.Interfaces;

namespace DymoSDK
{
    public static class App
    {
        public static void Init() { }
    }
}

namespace DymoSDK.Interfaces
{
    public interface ILabelObject
    {
        string Name { get; }
    }

    public interface IDymoLabel
    {
        string XMLContent { get; }
        void LoadLabelFromFilePath(string filePath);
        void LoadLabelFromXML(string xmlContent);
        IEnumerable<ILabelObject> GetLabelObjects();
        bool UpdateLabelObject(ILabelObject labelObject, string value);
    }

    public interface IDymoPrinter
    {
        IEnumerable<string> GetPrinters();
        bool PrintLabel(IDymoLabel label, string printerName, int copies, bool collate, bool mirror, int rollSelected, bool chainMarks, bool isTwinTurbo);
    }
}

namespace DymoSDK.Implementations
{
    public class DymoLabel : IDymoLabel
    {
        private static readonly DymoLabel _Instance = new DymoLabel();
        private readonly List<ILabelObject> _Objects = new List<ILabelObject>();

        public static IDymoLabel Instance { get { return _Instance; } }
        public string XMLContent { get; private set; }
        /// <summary>Values given to the label's objects, by object name.</summary>
        public Dictionary<string, string> Values { get; private set; }

        private DymoLabel() { Values = new Dictionary<string, string>(); }

        public void LoadLabelFromFilePath(string filePath) { LoadLabelFromXML(File.ReadAllText(filePath)); }

        /// <summary>Every element named "...Object" with a Name child is one label object.</summary>
        public void LoadLabelFromXML(string xmlContent)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlContent);
            XMLContent = xmlContent;
            _Objects.Clear();
            Values.Clear();
            foreach (XmlElement element in doc.GetElementsByTagName("*"))
            {
                XmlNode name = element.LocalName.EndsWith("Object") ? element["Name"] : null;
                if (name != null) _Objects.Add(new LabelObject(name.InnerText.Trim()));
            }
        }

        public IEnumerable<ILabelObject> GetLabelObjects() { return _Objects.ToArray(); }

        public bool UpdateLabelObject(ILabelObject labelObject, string value)
        {
            if (labelObject == null) return false;
            Values[labelObject.Name] = value;
            return true;
        }

        private class LabelObject : ILabelObject
        {
            public LabelObject(string name) { Name = name; }
            public string Name { get; private set; }
        }
    }

    public class DymoPrinter : IDymoPrinter
    {
        private static readonly DymoPrinter _Instance = new DymoPrinter();
        public static IDymoPrinter Instance { get { return _Instance; } }

        /// <summary>No Dymo printer software is installed here, so no printers are found.</summary>
        public IEnumerable<string> GetPrinters() { return new string[0]; }

        public bool PrintLabel(IDymoLabel label, string printerName, int copies, bool collate, bool mirror, int rollSelected, bool chainMarks, bool isTwinTurbo)
        {
            return false;
        }
    }
}
