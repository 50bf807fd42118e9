// Stand-in for the L# (CLRSharp) script runtime: types are found by reflection in the added assemblies (a stand-in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace CLRSharp
{
    public interface ICLRSharp_Logger
    {
        void Log(string str);
        void Log_Error(string str);
        void Log_Warning(string str);
    }

    public interface ICLRType
    {
        string Name { get; }
    }

    public interface IMethod
    {
    }

    public class CLRType : ICLRType
    {
        public CLRType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class CLRSharp_Environment
    {
        private List<Assembly> mAssemblies = new List<Assembly>();
        private List<ModuleDefinition> mModules = new List<ModuleDefinition>();

        /// <summary>
        /// The logger is not kept and messages go to standard error, while L# stores and uses the
        /// logger.
        /// </summary>
        public CLRSharp_Environment(ICLRSharp_Logger logger)
        {
            Console.Error.WriteLine("[CLRSharp] new CLRSharp_Environment");
        }

        public void AddSerachAssembly(Assembly assembly)
        {
            Console.Error.WriteLine("[CLRSharp] AddSerachAssembly " + assembly.GetName().Name);
            mAssemblies.Add(assembly);
        }

        public void LoadModule(Stream dllStream, Stream pdbStream, ISymbolReaderProvider debugInfoLoader)
        {
            ReaderParameters parameters = new ReaderParameters { ReadSymbols = true, SymbolStream = pdbStream, SymbolReaderProvider = debugInfoLoader };
            ModuleDefinition module = ModuleDefinition.ReadModule(dllStream, parameters);
            Console.Error.WriteLine("[CLRSharp] LoadModule " + module.Name);
            mModules.Add(module);
        }

        /// <summary>
        /// Searches the added assemblies by reflection, then loaded modules, and returns a type
        /// holding only its short name; L# builds its type from the definition.
        /// </summary>
        public ICLRType GetType(string fullname)
        {
            Type type = null;
            foreach (Assembly assembly in mAssemblies) type = type ?? assembly.GetType(fullname);
            TypeDefinition definition = null;
            foreach (ModuleDefinition module in mModules) definition = definition ?? module.GetType(fullname);
            string name = type != null ? type.Name : definition != null ? definition.Name : null;
            Console.Error.WriteLine("[CLRSharp] GetType " + fullname + " -> " + (name ?? "null"));
            return name == null ? null : new CLRType(name);
        }

        public ICLRType GetType(Type type)
        {
            Console.Error.WriteLine("[CLRSharp] GetType " + type);
            return new CLRType(type.Name);
        }
    }

    public class ThreadContext
    {
        public ThreadContext(CLRSharp_Environment env)
        {
            Console.Error.WriteLine("[CLRSharp] new ThreadContext");
        }
    }

    public interface IDelegate_BindTool
    {
    }

    public class Delegate_BindTool : IDelegate_BindTool
    {
    }

    public class Delegate_BindTool<T> : IDelegate_BindTool
    {
    }

    public class Delegate_BindTool<T1, T2> : IDelegate_BindTool
    {
    }

    public static class Delegate_Binder
    {
        /// <summary>
        /// Only logs, where L# keeps the binding for creating delegates.
        /// </summary>
        public static void RegBind(Type deleType, IDelegate_BindTool bindTool)
        {
            Console.Error.WriteLine("[CLRSharp] RegBind " + deleType.Name);
        }
    }
}
