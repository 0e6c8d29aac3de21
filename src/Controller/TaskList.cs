using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// The tasks an upload started: the work itself and what runs after it.
    /// </summary>
    public class TaskList
    {
        public List<Task> MainTasks { get; } = new List<Task>();

        public List<Task> SubTasks { get; } = new List<Task>();
    }
}
