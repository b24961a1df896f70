/*
 * Keeps a fixed set of named settings, keyed by an enum member's name, each registered with a
 * default, and reads and writes them to one XML file. Parameters must be registered with
 * AddNewParameter before LoadParameters, since loading only overwrites values whose names are
 * already known and ignores the rest. SaveParameters rebuilds and replaces the whole file from the
 * registered parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AlraDor.HiParameters
{
    /// <summary>
    /// Named settings with defaults, stored in an XML file as &lt;Parameter Name="..." Value="..." /&gt;.
    /// </summary>
    public class HiAppParameters
    {
        private readonly string mParamFilePath;
        private readonly Dictionary<string, HiParameter> mParameters = new Dictionary<string, HiParameter>();

        /// <summary>
        /// True when the last load found no stored parameter.
        /// </summary>
        public bool IsEmpty { get; private set; } = true;

        public HiAppParameters(string paramFilePath)
        {
            mParamFilePath = paramFilePath;
        }

        public void AddNewParameter(Enum name, object defaultValue)
        {
            // Registering the same name again replaces the earlier entry and its value.
            mParameters[name.ToString()] = new HiParameter(defaultValue);
        }

        public HiParameter GetParam(Enum name)
        {
            // Throws KeyNotFoundException for a name never registered; SetParam does the same.
            return mParameters[name.ToString()];
        }

        public void SetParam(Enum name, object value)
        {
            mParameters[name.ToString()].SetValue(value);
        }

        public void LoadParameters()
        {
            IsEmpty = true;
            // A missing or zero-length file leaves every default in place and IsEmpty true.
            if (!File.Exists(mParamFilePath) || new FileInfo(mParamFilePath).Length == 0) return;

            foreach (XElement param in XDocument.Load(mParamFilePath).Root.Elements("Parameter"))
            {
                HiParameter hp;
                if (mParameters.TryGetValue((string)param.Attribute("Name"), out hp))
                {
                    // A missing Value attribute reaches SetValue as null, which Convert.ToString
                    // turns into an empty string.
                    hp.SetValue((string)param.Attribute("Value"));
                    IsEmpty = false;
                }
            }
        }

        public void SaveParameters()
        {
            // Names read from the file but never registered are not written back, so they are
            // dropped on save.
            new XDocument(new XElement("Parameters",
                mParameters.Select(p => new XElement("Parameter", new XAttribute("Name", p.Key), new XAttribute("Value", p.Value.Value)))))
                .Save(mParamFilePath);
        }
    }
}
