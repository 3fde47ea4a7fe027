using System;
using System.Reflection;

namespace EvtaNex
{
    /// <summary>
    /// Reads the name, version, title and file location of an assembly.
    /// </summary>
    public class AssemblyInfoHelper
    {
        private readonly Assembly _assembly;

        public AssemblyInfoHelper(Type type) : this(type.Assembly)
        {
        }

        public AssemblyInfoHelper(Assembly assembly)
        {
            _assembly = assembly ?? throw new ArgumentNullException(nameof(assembly));
        }

        public string AssemblyVersion => _assembly.GetName().Version?.ToString();

        public string FilePath => _assembly.Location;

        public string Name => _assembly.GetName().Name;

        /// <summary>
        /// The AssemblyTitle, or the assembly name when it has none.
        /// </summary>
        public string Title
        {
            get
            {
                var title = _assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
                return string.IsNullOrEmpty(title) ? Name : title;
            }
        }
    }
}
