/*
 * An attribute that marks types. Initialise looks through every assembly loaded at the moment of
 * the call and, for each marked type, reads every static field whose type is that type itself. The
 * read forces the type's static initialization. Assemblies loaded later are not scanned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Common
{
    public class InitOnLoad : Attribute
    {
        public static void Initialise()
        {
            List<Type> container = new List<Type>();

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (0 < type.GetCustomAttributes(typeof(InitOnLoad), false).Length)
                    {
                        container.Add(type);
                    }
                }
            }

            foreach (Type type in container)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

                foreach (FieldInfo field in fields)
                {
                    // Only fields of the type's own type are read. Other static fields are
                    // initialized only as a side effect of the same type initialization.
                    if (field.FieldType == type)
                    {
                        field.GetValue(null);
                    }
                }
            }
        }
    }
}
