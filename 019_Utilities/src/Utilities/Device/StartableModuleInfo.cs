using System;
using QUALETRO.Types;

namespace Utilities.Device
{
    /// <summary>
    /// A pipeline module that a user can start and stop (a streamer or a recorder).
    /// </summary>
    [Serializable]
    public class StartableModuleInfo
    {
        public Guid ModuleID { get; set; }

        public string ModuleType { get; set; }

        public string Name { get; set; }

        public UserAction UserAction { get; set; }
    }
}
