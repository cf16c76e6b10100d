/*
 * Compiles C# source text into an in-memory assembly with the CodeDOM C# provider. It can then
 * read a property or call a method on a new instance of a named type from a given assembly. The
 * static helpers create a fresh instance on every call, so no state carries over between calls.
 * All three methods return null when an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace MileNex.ThirdParty.Microsoft
{   
    public class DynamicCompile
    {
        public CompilerResults Compile(string[] refs, string source)
        {
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerParameters p = new CompilerParameters
                {
                    GenerateInMemory = true,
                    TreatWarningsAsErrors = false,
                    WarningLevel = 4,
                    TempFiles = new TempFileCollection()
                };

                // A null refs array throws here, outside the try.
                p.ReferencedAssemblies.AddRange(refs);

                try
                {
                    // Compile errors do not throw. They are returned in the results' Errors
                    // collection, so callers must check it before using CompiledAssembly.
                    return provider.CompileAssemblyFromSource(p, source);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public static object GetProperty(string className, string propName, Assembly asm)
        {
            Type type = null;
            object instance = null;
            try
            {
                type = asm.GetType(className);
                // CreateInstance needs a public parameterless constructor. If the type is not
                // found, GetType returns null, the next line throws and the method returns null.
                instance = asm.CreateInstance(className);
                return type.InvokeMember(propName, BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.Public, null, instance, null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static object CallMethod(string className, string methodName, Assembly asm, object[] args)
        {
            Type type = null;
            object instance = null;

            try
            {
                type = asm.GetType(className);
                instance = asm.CreateInstance(className);
                // args must match a public instance method's parameters in count and type. A void
                // method, like any failure, yields null.
                return type.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, instance, args);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
