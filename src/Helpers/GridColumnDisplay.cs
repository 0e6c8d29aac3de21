/*
 * Applies display rules taken from a model type's public properties to DevExpress column sets,
 * with one overload for lookup-editor columns and one for grid columns. For each property that has
 * a column of the same name, DateTime columns get the dd/MM/yyyy HH:mm:ss format. A column whose
 * property lacks ShowPropertyAttribute or has Display false is hidden. Columns are never made
 * visible here.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.TypeMapper;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DataExtractionTool.Helpers
{
    public static class GridColumnDisplay
    {
        public static void ColumnsDisplay(LookUpColumnInfoCollection Columns, System.Type typeOfValues)
        {
            foreach (PropertyInfo property in typeOfValues.GetProperties())
            {
                // A DateTime property with no lookup column is skipped, as in the check below.
                if (property.PropertyType == typeof(System.DateTime) && Columns[property.Name] != null)
                {
                    Columns[property.Name].FormatType = DevExpress.Utils.FormatType.DateTime;
                    Columns[property.Name].FormatString = "dd/MM/yyyy HH:mm:ss";
                }
                // Inherit is false, so only a ShowPropertyAttribute declared on this exact
                // property counts; an unmarked property is hidden by default, e.g. a public Id
                // without the attribute disappears from the lookup.
                ShowPropertyAttribute attribute = (ShowPropertyAttribute)property.GetCustomAttributes(typeof(ShowPropertyAttribute), false).FirstOrDefault();
                bool valueNotUsed = attribute == null || !attribute.Display;
                if (valueNotUsed && Columns[property.Name] != null)
                {
                    Columns[property.Name].Visible = false;
                }
            }
        }

        public static void ColumnsDisplay(GridColumnCollection Columns, System.Type typeOfValues)
        {
            foreach (PropertyInfo property in typeOfValues.GetProperties())
            {
                // ColumnByFieldName guards the whole body, so the Columns[property.Name] indexer
                // calls below only run for properties that have a matching column.
                if (Columns.ColumnByFieldName(property.Name) != null)
                {
                    if (property.PropertyType == typeof(System.DateTime))
                    {
                        Columns[property.Name].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        Columns[property.Name].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                    }
                    ShowPropertyAttribute attribute = (ShowPropertyAttribute)property.GetCustomAttributes(typeof(ShowPropertyAttribute), false).FirstOrDefault();
                    bool valueNotUsed = attribute == null || !attribute.Display;
                    if (valueNotUsed)
                    {
                        Columns[property.Name].Visible = false;
                    }
                }
            }
        }
    }
}
