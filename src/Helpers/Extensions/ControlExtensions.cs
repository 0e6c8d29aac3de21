/*
 * Collects, depth-first, every descendant of the parent control (not the parent itself) that is a
 * T.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataExtractionTool.Helpers.Extensions
{
	/// <summary>
	/// Extension methods for controls.
	/// </summary>
	public static class ControlExtensions
	{
		public static IEnumerable<Control> GetAllControlsOfType<T>(this Control parent)
		{
			var controls = new List<Control>();

			foreach (Control control in parent.Controls)
			{
				if (control is T)
				{
					controls.Add(control);
				}

				// Recurses whether or not this control matched, so deeper matches are still found.
				if (control.HasChildren)
				{
					controls.AddRange(GetAllControlsOfType<T>(control));
				}
			}


			return controls;
		}
	}
}
