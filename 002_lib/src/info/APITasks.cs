/*
 * Describes a list of tasks, each naming a type, a method and a class.
 */
using System.Collections.Generic;

namespace lib.info
{
    public class APITasks
    {
        public List<APITasks.Task> tasks { get; set; }

        private List<APITasks.Task> taskList = new List<APITasks.Task>();

        public class Task
        {
            public string type { get; set; }

            public string method { get; set; }

            /// <summary>
            /// The @ escapes the C# keyword, so the property's name is plain class.
            /// </summary>
            public string @class { get; set; }

            private string taskType;

            private string taskMethod;

            private string taskClass;
        }
    }
}
