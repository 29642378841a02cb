// Stand-in for the Code Contracts binary rewriter (ccrewrite), which no registry serves.
// It rewrites each call of Contract.Requires<TException>(condition[, message]) in the given
// assembly into a call of the assembly's own
// System.Diagnostics.Contracts.__ContractsRuntime.Requires<TException>(condition, message, conditionText),
// taking the condition's text from the source file that the PDB names.
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class Program
{
    static int Main(string[] args)
    {
        var path = args[0];
        var resolver = new DefaultAssemblyResolver();
        resolver.AddSearchDirectory(Path.GetDirectoryName(path));
        var hasPdb = File.Exists(Path.ChangeExtension(path, ".pdb"));
        var module = ModuleDefinition.ReadModule(path, new ReaderParameters { InMemory = true, ReadSymbols = hasPdb, AssemblyResolver = resolver });
        var runtime = module.GetType("System.Diagnostics.Contracts.__ContractsRuntime")?.Methods.FirstOrDefault(m => m.Name == "Requires" && m.HasGenericParameters);
        var count = 0;
        foreach (var method in module.Types.SelectMany(AllTypes).SelectMany(t => t.Methods).Where(m => m.HasBody))
        {
            foreach (var call in method.Body.Instructions.Where(IsRequires).ToList())
            {
                if (runtime == null)
                    throw new InvalidOperationException(module.Name + " calls Contract.Requires<T> but holds no __ContractsRuntime");
                var requires = (GenericInstanceMethod)call.Operand;
                var target = new GenericInstanceMethod(runtime);
                target.GenericArguments.Add(requires.GenericArguments[0]);
                var il = method.Body.GetILProcessor();
                var next = call;
                if (requires.Parameters.Count == 1)
                {
                    // The call instruction itself becomes the first load, so jumps to it still land.
                    call.OpCode = OpCodes.Ldnull;
                    call.Operand = null;
                    il.InsertAfter(call, next = il.Create(OpCodes.Ldstr, ConditionText(method, call)));
                }
                else
                {
                    call.OpCode = OpCodes.Ldstr;
                    call.Operand = ConditionText(method, call);
                }
                il.InsertAfter(next, il.Create(OpCodes.Call, target));
                count++;
            }
        }
        if (count > 0)
            module.Write(path, new WriterParameters { WriteSymbols = hasPdb });
        Console.WriteLine("ContractsRewriter: {0} call(s) rewritten in {1}", count, module.Name);
        return 0;
    }

    static System.Collections.Generic.IEnumerable<TypeDefinition> AllTypes(TypeDefinition type) =>
        new[] { type }.Concat(type.NestedTypes.SelectMany(AllTypes));

    static bool IsRequires(Instruction i) =>
        i.OpCode == OpCodes.Call && i.Operand is GenericInstanceMethod m && m.Name == "Requires"
        && m.DeclaringType.FullName == "System.Diagnostics.Contracts.Contract";

    /// <summary>
    /// The first argument of the Requires call, as written in the source, found through the
    /// sequence point of the statement that holds the call; null when there is no source.
    /// </summary>
    static string ConditionText(MethodDefinition method, Instruction call)
    {
        SequencePoint point = null;
        for (var i = call; i != null && point == null; i = i.Previous)
            point = method.DebugInformation.GetSequencePoint(i);
        if (point == null || point.IsHidden || !File.Exists(point.Document.Url))
            return null;
        var lines = File.ReadAllLines(point.Document.Url);
        var text = string.Join("\n", lines.Skip(point.StartLine - 1).Take(point.EndLine - point.StartLine + 1));
        var start = text.IndexOf("Requires", StringComparison.Ordinal);
        if (start < 0)
            return null;
        start = text.IndexOf('(', start) + 1;
        var depth = 0;
        for (var end = start; end < text.Length; end++)
        {
            var c = text[end];
            if (c == '(' || c == '[' || c == '{') depth++;
            else if ((c == ')' || c == ']' || c == '}') && depth > 0) depth--;
            else if ((c == ',' || c == ')') && depth == 0)
                return text.Substring(start, end - start).Trim();
        }
        return null;
    }
}
