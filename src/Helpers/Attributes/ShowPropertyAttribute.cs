/*
 * Attribute with one flag, Display, which is set through the constructor.
 */
using System;

namespace DataExtractionTool.Helpers.Attributes
{
    public class ShowPropertyAttribute : Attribute
    {
        public bool Display { get; set; }

        public ShowPropertyAttribute(bool display)
        {
            this.Display = display;
        }
    }
}
