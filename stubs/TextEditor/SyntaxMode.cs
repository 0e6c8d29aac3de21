// Stand-in for ICSharpCode.TextEditor.Document.SyntaxMode: one entry of a SyntaxModes.xml list
// (<SyntaxModes><Mode file=".." name=".." extensions=".."/></SyntaxModes>).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    public class SyntaxMode
    {
        public SyntaxMode(string fileName, string name, string extensions)
        {
            FileName = fileName;
            Name = name;
            Extensions = (extensions ?? string.Empty).Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public string FileName { get; set; }

        public string Name { get; set; }

        public string[] Extensions { get; set; }

        /// <summary>
        /// Reads every Mode element of a SyntaxModes.xml stream; a Mode without a file attribute is an error.
        /// </summary>
        public static List<SyntaxMode> GetSyntaxModes(Stream xmlSyntaxModeStream)
        {
            var modes = new List<SyntaxMode>();
            using (var reader = new XmlTextReader(xmlSyntaxModeStream))
            {
                while (reader.Read())
                {
                    // Every element other than Mode is skipped, so neither the SyntaxModes version
                    // nor unknown element names are checked, unlike ICSharpCode.TextEditor, which
                    // throws HighlightingDefinitionInvalidException for both.
                    if (reader.NodeType != XmlNodeType.Element || reader.Name != "Mode")
                    {
                        continue;
                    }

                    var file = reader.GetAttribute("file");
                    if (string.IsNullOrEmpty(file))
                    {
                        throw new XmlException("Mode element without a file attribute", null, reader.LineNumber, reader.LinePosition);
                    }

                    modes.Add(new SyntaxMode(file, reader.GetAttribute("name"), reader.GetAttribute("extensions")));
                }
            }
            return modes;
        }
    }
}
