using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace MediaMix {

    /// <summary>
    /// Lets a project file hold only what a saved project holds: this program's own classes,
    /// strings, numbers, their arrays, the data tables (with the Version they write) and the
    /// dictionaries of them. Any other type stops the loading.
    /// </summary>
    public class ProjectSerializationBinder : SerializationBinder {

        private static readonly String[] GENERIC_COLLECTIONS = {
            "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2",
            "System.Collections.Generic.GenericEqualityComparer`1"
        };

        public override Type BindToType(String assemblyName, String typeName) {
            var type = Type.GetType(typeName + ", " + assemblyName, true);
            if (!isProjectType(type))
                throw new SerializationException("A project file does not hold " + typeName + ".");
            return type;
        }

        private static bool isProjectType(Type type) {
            if (type.IsArray)
                return isProjectType(type.GetElementType());
            if (type.IsGenericType)
                return type.Assembly == typeof(Object).Assembly && GENERIC_COLLECTIONS.Contains(type.GetGenericTypeDefinition().FullName)
                    && type.GetGenericArguments().All(isProjectType);
            return type.Assembly == typeof(Project).Assembly || type.IsPrimitive || type == typeof(String)
                || type == typeof(DataTable) || type == typeof(Version);
        }
    }
}
