// Stand-in for ICSharpCode.TextEditor.Document.ISyntaxModeFileProvider: a source of syntax
// definitions (the list of modes and the definition file of each).
using System.Collections.Generic;
using System.Xml;

namespace ICSharpCode.TextEditor.Document
{
    public interface ISyntaxModeFileProvider
    {
        ICollection<SyntaxMode> SyntaxModes { get; }

        XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode);

        void UpdateSyntaxModeList();
    }
}
