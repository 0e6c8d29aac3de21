using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using ICSharpCode.TextEditor.Document;

namespace DataExtractionTool.Helpers.HighLightEditor
{
	/// <summary>
	/// AppSyntaxModeProvider
	/// </summary>
	public class AppSyntaxModeProvider : ISyntaxModeFileProvider
	{
		private readonly List<SyntaxMode> syntaxModes;

		/// <summary>
		/// SyntaxModes
		/// </summary>
		public System.Collections.Generic.ICollection<SyntaxMode> SyntaxModes
		{
			get
			{
				return this.syntaxModes;
			}
		}

		/// <summary>
		/// Constructor. This does not use the Syntax xml from the web and it uses a XML in the system.
		/// </summary>
		public AppSyntaxModeProvider()
		{
			// The mode list comes from an embedded resource. If it is absent the list is empty and
			// no highlighting is offered.
			var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DataExtractionTool.Resources.SyntaxModes.xml");
			if (stream != null)
			{
				this.syntaxModes = SyntaxMode.GetSyntaxModes(stream);
			}
			else
			{
				this.syntaxModes = new List<SyntaxMode>();
			}
		}

		/// <summary>
		/// This methodis used t get the actaul file
		/// </summary>
		/// <param name="syntaxMode">SyntaxMode</param>
		/// <returns>The xml Reader</returns>
		public XmlTextReader GetSyntaxModeFile(SyntaxMode syntaxMode)
		{
			// The file name from the mode list has to match an embedded resource name under the
			// same prefix.
			return new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DataExtractionTool.Resources." + syntaxMode.FileName));
		}

		/// <summary>
		/// This method does nothing but is required to compile. It is only for webserver syntax updating. We dont need it.
		/// </summary>
		public void UpdateSyntaxModeList()
		{

		}
	}
}
