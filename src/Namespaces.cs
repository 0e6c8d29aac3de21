// Namespaces that using directives name but that hold nothing the program uses.
namespace DataExtractionTool.Interfaces { }
namespace DataExtractionTool.Helpers.TypeConverters { }
namespace DataExtractionTool.BusinessLogic { }
namespace DataExtractionTool.BusinessLayer { }
namespace DataExtractionTool.Helpers.XtraTabHelpers { }
namespace DataExtractionTool.Model.Connectors { }
namespace DataExtractionTool.View.UserControls.UCWizard { }
namespace DataExtractionTool.PluginFramework { }
namespace DataExtractionTool.Helpers.Parsers { }
namespace DataExtractionTool.Exceptions { }
namespace DataExtractionTool.Model.Entities { }
namespace DataExtractionTool.View.Dialogs { }
namespace DataExtractionTool.View.UserControls.DataBase { }
namespace DataExtractionTool.BusinessObjects { }
