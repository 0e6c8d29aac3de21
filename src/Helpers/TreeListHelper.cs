/*
 * Fills a DevExpress TreeList with a read-only two-level picker: a root node named after the model
 * type, and one child per qualifying property, or per field when field is true. A member qualifies
 * if it carries MailTreelistAttribute, inherited attributes included, or if allProperties is set.
 * Each child's Tag holds a %%Type.Member%% token; for model Order and property Total it is
 * %%Order.Total%%.
 */
using DataExtractionTool.Helpers.Attributes;
using DevExpress.XtraTreeList;
using System;
using System.Reflection;

namespace DataExtractionTool.Helpers
{
    public static class TreeListHelper
    {
        public static void BindItemsToTreeList(TreeList treeList, Type model,BindingFlags bindingFlags = (BindingFlags.Public | BindingFlags.Instance), bool allProperties = false,bool field = false)
        {
            treeList.OptionsBehavior.Editable = false;
            treeList.OptionsView.ShowColumns = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowVertLines = false;

            // A new root is appended on every call, and existing nodes are left in place. SetValue
            // writes the text into the Name column.
            var node = treeList.AppendNode(null, null);
            node.SetValue("Name", model.Name);

            if (field == false)
            {
                foreach (PropertyInfo prop in model.GetProperties(bindingFlags))
                {
                    if (prop.GetCustomAttributes(typeof(MailTreelistAttribute), true).Length != 0 || allProperties)
                    {
                        var child = treeList.AppendNode(null, node);
                        child.SetValue("Name", prop.Name);
                        child.Tag = "%%" + model.Name + "." + prop.Name + "%%";
                    }
                }
            }
            else //field 
            {

                foreach (FieldInfo prop in model.GetFields(bindingFlags))
                {
                    if (prop.GetCustomAttributes(typeof(MailTreelistAttribute), true).Length != 0 || allProperties)
                    {
                        var child = treeList.AppendNode(null, node);
                        child.SetValue("Name", prop.Name);
                        child.Tag = "%%" + model.Name + "." + prop.Name + "%%";
                    }
                }
                        
                       
            }
            
            // Expanded so the children show without a click.
            node.Expanded = true;
        }
    }
}
